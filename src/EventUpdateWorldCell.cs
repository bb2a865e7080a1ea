/*
 * GameEvent holding a list of UniqueObjects, their UniqueObjectType and an isLoad flag that tells
 * whether the cell is being loaded or unloaded.
 */
using System.Collections.Generic;
public class EventUpdateWorldCell : GameEvent
{
    public List<UniqueObject> listObj;
    public UniqueObjectType type;
    public bool isLoad;

    public EventUpdateWorldCell(List<UniqueObject> listObj, UniqueObjectType type, bool isLoad)
    {
        this.listObj = listObj;
        this.type = type;
        this.isLoad = isLoad;
    }
}
