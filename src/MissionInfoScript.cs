/*
 * Shows a mission info panel whose parts slide in and out with iTween. SetLevel writes the 1-based
 * mission number and two timer values from GoMission.info. Show snaps each part offscreen, and
 * SlideIn then moves them to their resting positions with staggered delays. Hide reverses this and
 * disables the object once the tweens are done. A release inside the element triggers Hide.
 */
using UnityEngine;
using calvovo.MessageBox;
public class MissionInfoScript : aMenuElement {

	public SpriteRenderer overlay;
	public Transform chatBox;
	public Transform missionSlot;
	public Transform[] slots;
	public Transform button;
	
	public TextMesh missionLevel;
	public TextMesh time2dots;
	public TextMesh time3dots;
	
	public void SetLevel(int index)
	{
		
		missionLevel.text=(index+1).ToString();
		// The cast applies before doubling, so a timer of 30.7 shows 60 and 30.
		time2dots.text=((int)GoMission.info[index].timer*2).ToString();
		time3dots.text=((int)GoMission.info[index].timer).ToString();
	}
	
	/// <summary>
	/// Places every part offscreen at once, fades the overlay in over 1 s, then SlideIn slides the
	/// parts in after 0.2 s.
	/// </summary>
	public void Show()
	{
		// iTween.Defaults.isLocal is shared by every iTween call; each method here sets it true
		// for its own tweens and resets it to false before returning.
		iTween.Defaults.isLocal = true;
		this.gameObject.SetActive(true);
		this.transform.position=Vector3.back*8;
		iTween.MoveUpdate(chatBox.gameObject,Vector3.up*13,0);
		iTween.MoveUpdate(missionSlot.gameObject,new Vector3(0,15.25f,-0.1f),0);
		iTween.MoveUpdate(slots[0].gameObject,new Vector3(-1.5f,-12.75f,-0.1f),0);
		iTween.MoveUpdate(slots[1].gameObject,new Vector3(0,-12.75f,-0.1f),0);
		iTween.MoveUpdate(slots[2].gameObject,new Vector3(1.5f,-12.75f,-0.1f),0);
		iTween.MoveUpdate(button.gameObject,new Vector3(0,-14.25f,-1f),0);
		iTween.FadeUpdate(overlay.gameObject,0,0);
		iTween.FadeTo(overlay.gameObject,1,1);
		
		iTween.Defaults.isLocal = false;
		
		ObjectController.Default.CallBack(this.gameObject, "SlideIn", 0.2f);
	}
	
	void SlideIn()
	{
		iTween.Defaults.isLocal = true;
		
		float time = .6f;
		iTween.MoveTo(chatBox.gameObject,iTween.Hash("position",Vector3.zero,"time",time));
		// The chat box moves at once, then the slots at 0.2, 0.3 and 0.4 s and the button last at
		// 0.6 s, so the final tween ends 1.2 s after SlideIn.
		iTween.MoveTo(missionSlot.gameObject,iTween.Hash("position",new Vector3(0,2.25f,-0.1f),"time",time,"delay",0.3f));
		iTween.MoveTo(slots[0].gameObject,iTween.Hash("position",new Vector3(-1.5f,0.25f,-0.1f),"time",time,"delay",0.2f));
		iTween.MoveTo(slots[1].gameObject,iTween.Hash("position",new Vector3(0f,0.25f,-0.1f),"time",time,"delay",0.3f));
		iTween.MoveTo(slots[2].gameObject,iTween.Hash("position",new Vector3(1.5f,0.25f,-0.1f),"time",time,"delay",0.4f));
		iTween.MoveTo(button.gameObject,iTween.Hash("position",new Vector3(0,-1.25f,-1f),"time",time,"delay",0.6f));
		
		iTween.Defaults.isLocal = false;

	}
	
	public void Hide()
	{
		iTween.Defaults.isLocal = true;
		
		float time = .6f;
		// The longest tween ends at 0.6+0.6 = 1.2 s, so DidHide disables the object only once
		// everything has left the screen.
		iTween.FadeTo(overlay.gameObject,iTween.Hash("alpha",0f,"time",time,"delay",0.2f));
		iTween.MoveTo(chatBox.gameObject,iTween.Hash("position",Vector3.up*13,"time",time,"delay",0.6f));
		iTween.MoveTo(missionSlot.gameObject,iTween.Hash("position",new Vector3(0,15.25f,-0.1f),"time",time,"delay",0.3f));
		iTween.MoveTo(slots[0].gameObject,iTween.Hash("position",new Vector3(-1.5f,-12.75f,-0.1f),"time",time,"delay",0.4f));
		iTween.MoveTo(slots[1].gameObject,iTween.Hash("position",new Vector3(0,-12.75f,-0.1f),"time",time,"delay",0.3f));
		iTween.MoveTo(slots[2].gameObject,iTween.Hash("position",new Vector3(1.5f,-12.75f,-0.1f),"time",time,"delay",0.2f));
		iTween.MoveTo(button.gameObject,iTween.Hash("position",new Vector3(0,-14.25f,-1f),"time",time,"delay",0.1f));

		
		iTween.Defaults.isLocal = false;
		ObjectController.Default.CallBack(this.gameObject, "DidHide", 1.2f);
	}
	
	void DidHide()
	{
		this.gameObject.SetActive(false);
	}
	
	public override void DidPress (bool inside)
	{
	 // nothing special here   
	}
	
	public override void DidRelease (bool inside)
	{
		// A release outside the element does nothing.
		if (inside)
			Hide ();
	}
	
}
