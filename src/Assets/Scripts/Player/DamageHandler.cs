/*
 * Receives damage and status effects on the server through IDamageable and pushes the results out
 * by ClientRpc. For damage, every client updates its health UI and only the owning client plays
 * the hit animation. Status effects are applied only on the owning client, where both Stun and
 * Hurt freeze movement for the given duration through the same coroutine.
 */
using Mirror;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class DamageHandler : NetworkBehaviour, IDamageable
{
    public float maxHealth;
    /// <summary>
    /// The server writes this value and clients receive it; RpcTakeDamage also passes the new value
    /// directly for the UI.
    /// </summary>
    [SyncVar][SerializeField]private float currentHealth;

    private int dirRep;

    public bool canAttack = true;

    [HideInInspector] public PlayerMovement playerMovement;
    [HideInInspector] public PlayerAnimationHandler animHandler;
    [HideInInspector] public PlayerUI playerUI;

    private Controls controls;
    private Controls Controls
    {
        get
        {
            if (controls != null) { return controls; }
            return controls = new Controls();
        }
    }

    public override void OnStartAuthority()
    {
        playerMovement = GetComponent<PlayerMovement>();
        animHandler = GetComponent<PlayerAnimationHandler>();
    }


    [ClientRpc]
    void RpcTakeDamage(float health)
    {
        if (hasAuthority)
        {
            Debug.Log("ouchy");
            animHandler.TakeDamage();
        }

        // Runs on every client, owner or not, so all views show the new health.
        playerUI.UpdateHealthUI(health);
    }

    [ClientRpc]
    private void RpcStatusEffect(StatusEffect effect, float duration)
    {
        // Only the owning client applies the effect; other clients ignore it.
        if (!hasAuthority) return;

        switch (effect)
        {
            case StatusEffect.Stun:
                Stunned(duration);
                break;
            case StatusEffect.Hurt:
                Hurt(duration);
                break;
        }
    }

    [Client]
    public void Stunned(float value)
    {
        if (!NetworkClient.active) return;

        StartCoroutine(HurtDuration(value));
    }

    [Client]
    public void Hurt(float value)
    {
        if(!NetworkClient.active) return;

        StartCoroutine(HurtDuration(value));
    }

    /// <summary>
    /// If effects overlap, the first to end calls CanMove(true) even while another is still
    /// running.
    /// </summary>
    IEnumerator HurtDuration(float duration)
    {
        playerMovement.CanMove(false);
        yield return new WaitForSeconds(duration);
        playerMovement.CanMove(true);
    }

    [Server]
    void IDamageable.TakeDamage(float dmg)
    {
        if (!NetworkServer.active) return;

        // For example, 100 health taking 10 damage leaves 90, which is then sent to clients.
        currentHealth -= dmg;
        RpcTakeDamage(currentHealth);
    }

    [Server]
    void IDamageable.StatusEffect(StatusEffect effect, float duration)
    {
        if (!NetworkServer.active) return;

        RpcStatusEffect(effect, duration);
    }
}
