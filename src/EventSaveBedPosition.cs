/*
 * Holds the SerializableVector3 passed to the constructor as the saved bed position.
 */
using UnityEngine;
public class EventSaveBedPosition : WorldEvents
{
    public SerializableVector3 bedRegisterPosition;

    public EventSaveBedPosition(SerializableVector3 v)
    {
        bedRegisterPosition = v;
    }
}
