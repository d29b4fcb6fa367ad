/*
 * Scrolls a line of text sideways when it is wider than its ScrollRect, in a loop. The text holds
 * at the start for waitTime, slides left, holds at the end for waitTime, then snaps back and
 * repeats. TextScrollStart resets both waits and decides whether to move; TextScrollEnd stops the
 * scroll and rewinds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceTextScroll : MonoBehaviour {
	
	//ScrollRect
	public RectTransform myScrollRect_RectTransform;
	public ScrollRect myScrollRect_ScrollRect;
	
	public RectTransform myText_RectTransform ;
	
	bool isMove = false;
	
	float waitTime = 1f;
	
	float startWait = 1f;
	float endWait = 1f;
	
	// Use this for initialization
	void Start () {
		
		myScrollRect_ScrollRect.horizontalNormalizedPosition = 0f;
		
		TextScrollStart();
	}
	
	public void TextScrollStart()
	{
		myScrollRect_ScrollRect.horizontalNormalizedPosition = 0f;
		startWait = waitTime;
		endWait = waitTime;
		// The width is scaled by localScale.x; text that fits leaves isMove false, and Update then
		// does nothing.
		if(myText_RectTransform.rect.width * myText_RectTransform.localScale.x > myScrollRect_RectTransform.rect.width){
			isMove = true;;
		}else{
			isMove = false;
		}
		
	}
	
	public void TextScrollEnd()
	{
		isMove = false;
		startWait= waitTime;
		endWait = waitTime;
		myScrollRect_ScrollRect.horizontalNormalizedPosition = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!isMove) return;
		
		if(startWait > 0f){
			
			if(myScrollRect_ScrollRect.horizontalNormalizedPosition > 0f)
			{
				myScrollRect_ScrollRect.horizontalNormalizedPosition = 0f;
			}
			
			startWait -= Time.deltaTime;
			
			return;
		}
		
		if(myScrollRect_ScrollRect.horizontalNormalizedPosition >= 1f){
			
			myScrollRect_ScrollRect.horizontalNormalizedPosition = 1f;
			
			if(endWait > 0f)
			{
				endWait -= Time.deltaTime;
				return;
			}
		}
		
		if(myScrollRect_ScrollRect.horizontalNormalizedPosition >= 1f)
		{
			myScrollRect_ScrollRect.horizontalNormalizedPosition = 0f;
			startWait = waitTime;
			endWait = waitTime;
		}
		else
		{
			// Moves the text left at one world unit per second.
			myText_RectTransform.position += Vector3.left * Time.deltaTime;
		}
		
	}
}
