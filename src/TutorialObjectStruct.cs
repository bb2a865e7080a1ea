/// <summary>
/// Tutorial objects of the controller scene.
/// </summary>
[System.Serializable]
public struct TutorialObjectStruct
{
}
