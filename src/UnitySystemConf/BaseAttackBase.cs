namespace UnitySystemConf
{
    /// <summary>
    /// The attack base the skill attacks derive from: RoleAttackBase's timers.
    /// </summary>
    public class BaseAttackBase : RoleAttackBase
    {
    }
}
