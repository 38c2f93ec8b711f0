/*
 * A UI click calls the enter/exit manager's Interact, but only while its BCGCharacterPlayer
 * reference is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BCG_UIInteractionButton : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		if (BCG_EnterExitManager.Instance.BCGCharacterPlayer != null)
		{
			BCG_EnterExitManager.Instance.Interact();
		}
	}
}
