/*
 * Declares an attack class that adds nothing to BaseAttackBase.
 */
using UnityEngine;
using UnitySystemConf;

 public class BaseAttack : BaseAttackBase
{

}
