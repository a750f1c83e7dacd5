/// <summary>
/// Holds one hit's damage amount and whether it was a critical hit.
/// </summary>
public class Damage
{
    public bool isCrit;
    public double damage;

    public Damage(bool crit, double dmg)
    {
        isCrit = crit;
        damage = dmg;
    }
}
