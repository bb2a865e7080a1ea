namespace SurvivalClient.EditorHelper
{
    /// <summary>
    /// Unique ids of world objects are given out in blocks, one block per object type: type t owns
    /// the ids t * BlockSize to t * BlockSize + BlockSize - 1.
    /// </summary>
    public static class SetUniqueIdResources
    {
        public const int BlockSize = 100000;

        public static int GetMinValue(int type)
        {
            return type * BlockSize;
        }

        public static int GetMaxValue(int type)
        {
            return type * BlockSize + BlockSize - 1;
        }
    }
}
