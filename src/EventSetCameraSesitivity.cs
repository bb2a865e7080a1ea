/// <summary>
/// Bus event carrying a new camera sensitivity as a whole number.
/// </summary>
public class EventSetCameraSesitivity : WorldEvents
{
    public int sensitivity;

    public EventSetCameraSesitivity(int sensitivity)
    {
        this.sensitivity = sensitivity;
    }
}
