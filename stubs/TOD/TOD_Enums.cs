// Stand-in for the TOD sky asset (not here): its cloud and weather enums (only the members the
// game's weather switching uses; the clear state is the default).
public enum TOD_CloudType
{
    Few,
    Overcast
}

public enum TOD_WeatherType
{
    Clear,
    Storm
}
