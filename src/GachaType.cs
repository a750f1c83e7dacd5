/// <summary>
/// Three chest kinds for gacha draws, numbered 0 to 2 in order.
/// </summary>
public enum GachaType
{
    FreeChest,
    BossChest,
    DiamondChest
}
