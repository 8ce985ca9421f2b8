/*
 * Incentive kinds, numbered from 1, so a value of 0 matches no kind.
 */
namespace JALNEDOR
{
    public static class IncentiveConst
    {
        // GiftWinodwのアイテム番号と同じ
        public enum IncentiveType
        {
            Coin = 1,
            Point = 2
        }
    }
}
