/*
 * Overrides every ScrollRect drag callback with an empty body, so pointer drags neither start nor
 * move a scroll.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class ScrollRectOverride: ScrollRect 
{

	public override void OnBeginDrag (PointerEventData eventData)
	{
	}
	
	public override void OnDrag(PointerEventData eventData)
	{
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
	}
	
	public override void OnInitializePotentialDrag(PointerEventData eventData)
	{
	}
}
