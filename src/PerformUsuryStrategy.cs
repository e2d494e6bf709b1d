/*
 * Base for usury actions. Perform runs the overridable check, then the overridable actions,
 * optionally destroys the proposal item, completes the deal with messageId, and reports a stolen
 * pledge when legalMove is false. Nothing after a failed check runs.
 */
using UnityEngine;
using System;

public class PerformUsuryStrategy : MonoBehaviour 
{
    public int messageId;
    public bool destroyItemInProposal;
    public bool legalMove = true;
    protected UsuryManager manager
    {
        get
        {
            return UsuryManager.instance;
        }
    }
    protected TradeProposal currentProposal
    {
        get
        {
            return manager.currentProposal;
        }
    }

    public void Perform()
    {
        if(!CheckConditions())
        {
            return;
        }
        
        SpecificActions();

        if(destroyItemInProposal)
        {
            // Unity destroys objects at the end of the frame, so CompleteDeal below still sees the
            // item.
            UnityEngine.Object.Destroy(currentProposal.item.gameObject);
        }

        manager.CompleteDeal(messageId);

        if(!legalMove)
        {
            Character.controlledCharacter.currentCity.criminalData.OnCharacterStolenPledge();
        }
    }

    protected virtual bool CheckConditions()
    {
        return true;
    }

    protected virtual void SpecificActions()
    {
        
    }
}
