/*
 * Holds the list of SavePlayerItems passed in, keeping that same list reference.
 */
using System.Collections.Generic;
public class EventPlayerDropItem : WorldEvents
{
    public List<SavePlayerItems> items;

    public EventPlayerDropItem(List<SavePlayerItems> items)
    {
        this.items = items;
    }
}
