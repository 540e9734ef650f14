/*
 * Gives the duck a still attack and leaves the other directions empty. On the owner, it animates,
 * starts the cooldown, box-checks the player layer, and for each hit sends Commands to damage the
 * target, apply Hurt and award points.
 */
using Mirror;
using UnityEngine;
using UnityEngine.InputSystem;

public class DuckCombat : Combat
{
    /// <summary>
    /// Bit mask selecting layer 6.
    /// </summary>
    [SerializeField] LayerMask playerLayer = 1 << 6;
    [SerializeField] Transform StillCollider;

    [Header("Still Attack")]
    [SerializeField] float stillDamage = 10;
    [SerializeField] float stillCooldown = 1;
    [SerializeField] float stillEffectDuration = 0.5f;

    public override void AttackStill()
    {
        // Non-owners reach this through RpcAttackStill and only animate; GetComponent is used
        // because animHandler is set only in OnStartAuthority.
        if (!hasAuthority) { GetComponent<PlayerAnimationHandler>().AttackStill(); return; }

        Debug.Log("i attacked");

        animHandler.AttackStill();
        Cooldown(stillCooldown);

        // Half extents are half of StillCollider's localScale, so a scale of (2,1,2) gives
        // (1,0.5,1); rotation is ignored.
        Collider[] hit = Physics.OverlapBox(StillCollider.position, StillCollider.localScale / 2, Quaternion.identity, playerLayer);
        foreach (Collider target in hit)
        {
            CmdDealInstantDamage(target.gameObject, stillDamage);
            CmdSetStatusEffect(target.gameObject, StatusEffect.Hurt, stillEffectDuration);
            // Points are awarded once per collider hit, so two hits award twice stillDamage.
            CmdUpdatePoints(stillDamage);
        }
    }
    public override void AttackUp()
    {
        
    }
    public override void AttackDown()
    {
        
    }
    public override void AttackSide()
    {
        
    }


    [Command]
    private void CmdDealInstantDamage(GameObject player, float dmg)
    {
        // The server finds IDamageable on the passed object and applies the damage there.
        player.GetComponent<IDamageable>().TakeDamage(dmg);
    }

    [Command]
    private void CmdSetStatusEffect(GameObject player, StatusEffect effect, float dur)
    {
        player.GetComponent<IDamageable>().StatusEffect(effect, dur);
    }
}
