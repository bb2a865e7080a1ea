/// <summary>
/// A/B test group of an install; the name is appended to the shop text asset ("data/shopA").
/// Values 0 and 1 are drawn at random, iOS installs get their own group.
/// </summary>
public enum ABTestVersion
{
    A = 0,
    B = 1,
    IOS = 2
}
