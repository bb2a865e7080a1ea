/// <summary>
/// Holds the isRotating flag passed to the constructor as its only payload.
/// </summary>
public class EventPlayerRotate : WorldEvents
{
    public bool isRotating;

    public EventPlayerRotate(bool isRotating)
    {
        this.isRotating = isRotating;
    }
}
