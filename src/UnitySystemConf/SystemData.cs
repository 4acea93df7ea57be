namespace UnitySystemConf
{
    public class SystemData
    {
        public struct ItemShowInfo
        {
            public ushort itemId;
            public int itemNum;
        }

        public static ItemShowInfo[] TurnCardItemInfos = new ItemShowInfo[4];
    }
}
