/*
 * Base networked combat for a player. On authority it binds input, and Direction turns stick input
 * into a direction code kept in dirRep. Attack1 reads that code, runs the matching local attack,
 * then sends a Command; the server relays it as a ClientRpc so other clients replay the attack.
 * Points follow the same path, from CmdUpdatePoints to RpcUpdatePoints, which adds them on every
 * client and refreshes playerUI. The virtual Attack methods are empty here, so subclasses supply
 * the behaviour and call Cooldown to gate canAttack.
 */
using Mirror;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class Combat : NetworkBehaviour
{
    public float points;

    public float maxPoints = 100;
    public float maxUltPoints = 100;
    public bool canAttack = true;
    
    [HideInInspector] public PlayerMovement playerMovement;
    [HideInInspector] public PlayerAnimationHandler animHandler;
    [HideInInspector] public PlayerUI playerUI;

    private Controls controls;
    /// <summary>
    /// Created on first access, so OnEnable, OnStartAuthority and OnDisable share one instance
    /// whichever of them runs first.
    /// </summary>
    private Controls Controls
    {
        get
        {
            if (controls != null) { return controls; }
            return controls = new Controls();
        }
    }

    /// <summary>
    /// Direction code: 0 still, 1 up, 2 down, 3 side.
    /// </summary>
    private int dirRep;

    public override void OnStartAuthority()
    {
        playerMovement = GetComponent<PlayerMovement>();
        animHandler = GetComponent<PlayerAnimationHandler>();

        // The lambda reads dirRep when the action fires, not when it is bound, so the latest
        // direction is used.
        Controls.Player.Attack1.performed += ctx => Attack1(dirRep);
        Controls.Player.Direction.performed += ctx => Direction(ctx.ReadValue<Vector2>());
        // Releasing the stick resets the code to 0, so the next attack is the still attack.
        Controls.Player.Direction.canceled += ctx => Direction(Vector2.zero);
    }

    [Client]
    void Direction(Vector2 dir)
    {
        if (!NetworkClient.active) return;

        // Vertical input wins over horizontal: (0.7, 0.7) gives 1 (up), (0.7, -0.2) gives 2
        // (down), and (-1, 0) gives 3 (side).
        if( dir.x == 0 && dir.y == 0) { dirRep = 0; }
        else if (dir.y > 0) { dirRep = 1; }
        else if (dir.y < 0) { dirRep = 2; }
        else if (dir.x != 0) { dirRep = 3; }
    }

    [ClientRpc]
    public void RpcUpdatePoints(float newPoints)
    {
        // Adds to the running total rather than replacing it, on every client's copy.
        points += newPoints;

        Debug.Log(points);
        playerUI.UpdatePointsUI(points);

        Debug.Log("set new points");
    }

    #region Normal Attack
    [Client]
    void Attack1(int dirRep)
    {
        if (!NetworkClient.active) return;

        if (!canAttack) { return; }

        // The local attack runs first for immediate feedback, then the Command lets the server
        // relay it; any other code does nothing.
        switch (dirRep)
        {
            // still
            case 0:
                AttackStill();
                CmdAttackStill();
                break;

            // up
            case 1:
                AttackUp();
                CmdAttackUp();
                break;

            // down
            case 2:
                AttackDown();
                CmdAttackDown();
                break;

            // side
            case 3:
                AttackSide();
                CmdAttackSide();
                break;
            default:
                break;
        }
    }

    [Client]
    public virtual void AttackStill()
    {
        if (!NetworkClient.active) return;
    }
    [Client]
    public virtual void AttackUp()
    {
        if (!NetworkClient.active) return;

    }

    [Client]
    public virtual void AttackDown()
    {
        if (!NetworkClient.active) return;

    }

    [Client]
    public virtual void AttackSide()
    {
        if (!NetworkClient.active) return;

    }

    [Client]
    public void Cooldown(float cd)
    {
        if (!NetworkClient.active) return;

        // Each call starts its own coroutine, and whichever one finishes first sets canAttack back
        // to true.
        StartCoroutine(EnumCooldown(cd));
    }

    [Client]
    public IEnumerator EnumCooldown(float cd)
    {
        canAttack = false;
        yield return new WaitForSeconds(cd);
        canAttack = true;
    }

    [ClientRpc]
    public virtual void RpcAttackStill()
    {
        // The owning client already ran this attack in Attack1, so only the other clients replay
        // it here; without the check the owner would attack twice.
        if (!hasAuthority)
        {
            AttackStill();
        }
    }
    [ClientRpc]
    public virtual void RpcAttackUp()
    {
        if (!hasAuthority)
        {
            AttackUp();
        }
    }
    [ClientRpc]
    public virtual void RpcAttackDown()
    {
        if (!hasAuthority)
        {
            AttackDown();
        }
    }
    [ClientRpc]
    public virtual void RpcAttackSide()
    {
        if (!hasAuthority)
        {
            AttackSide();
        }
    }
    [Command]
    public virtual void CmdAttackStill()
    {
        // On the server this only relays the attack to all clients.
        RpcAttackStill();
    }

    [Command]
    public virtual void CmdAttackUp()
    {
        RpcAttackUp();
    }

    [Command]
    public virtual void CmdAttackDown()
    {
        RpcAttackDown();
    }

    [Command]
    public virtual void CmdAttackSide()
    {
        RpcAttackSide();
    }

    [Command]
    public void CmdUpdatePoints(float newPoints)
    {
        RpcUpdatePoints(newPoints);
        Debug.Log("cmd update points");
    }
    #endregion

    #region Ultimate
    #endregion

    #region Initiation
    /// <summary>
    /// Input follows the component's enabled state, and only while a client is active.
    /// </summary>
    [ClientCallback]
    private void OnEnable() 
    { if (!NetworkClient.active) return; Controls.Enable(); }
    [ClientCallback]
    private void OnDisable()
    { if (!NetworkClient.active) return; Controls.Disable(); }
    #endregion
}
