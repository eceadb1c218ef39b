/*
 * Lays out the mission-select map as a chain of slots and reuses a pool of 40 slot objects as the
 * view scrolls. GenerateInfo computes every slot position from firstSlot, slotDistance and
 * slotAngle. GetElements builds the pool, and UpdateScroll binds pool entries to the slots near
 * the view. Taps come in through DidReleaseButton and DidTapSlot. A first-run flag in PlayerPrefs
 * under "firstGame" picks the text and button labels in ShowMessage, and DidTapBackButton advances
 * that flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class WavyScrollScript : aScroll, IsButtonDelegate {
	void IsButtonDelegate.DidReleaseButton (int index)
	{
		switch (index)
		{
		case 1:
			DidTapBackButton();
			break;
		case 2:
			DidTapStoreButton();
			break;
		case 3:
			missionInfo.Hide();
			// Hands ObjectController the name of the private StartGame with a 1.2f value, so the
			// mission starts through StartGame rather than at once.
			ObjectController.Default.CallBack(gameObject, "StartGame", 1.2f);
			break;
		case 10:
			Debug.Log("ceva");
			break;
		}
	}
	
	/// <summary>
	/// One twelfth of pi, or 15 degrees, so each slotAngle entry k turns the step between
	/// neighbouring slots by k times 15 degrees.
	/// </summary>
	public const float pi12 = Mathf.PI / 12;
	
	public MissionSlotScript slotPrefab;
	
	public TextMesh messageLabel;
	private bool failedLastMission;
	
	private float dotEffectTimer;
	private float slotEffectTimer;
	
	public aButton2 backButton;
	public aButton2 storeButton;
	public Transform professorLine;
	public Transform chatBox;
	
	public Transform infoBars;
	public MissionInfoScript missionInfo;
	
	public static WavyScrollScript main;
	
	public float slotDistance = 1.855f;
	public Vector3 firstSlot = new Vector3(0, -3, -1);
	public static readonly int[] slotAngle = { -1,2,2,3,1,0,22,18,14,12,11,14,17,20,0,2,2,0,22,23,1,5,9,6,2,23,1,0,1,1,22,20,17,14,11,10,10,13,16,20,23,0,23,0,1,3,5,5,3,1,22,19,15,18,22,2,5,7,4,2,22,19,16,19,22,0,3,6,9,5,2,23,19,18,18,20,0,4,6,6,6,1,22,18,18,18,22,2,6,6,4,2,22,18,15,19,22,1,4,3,0,2,2,3,1,0,22,18,14,12,11,14,17,20,0,2,2,0,22,23,1,5,9,6,2,23,1,23,1,1,22,20,17,14,11,10,10,13,16,20,23,0,23,0,1,3,5,5,3,1,22,19,15,18,22,2,5,7,4,2,22,19,16,19,22,0,3,6,9,5,2,23,19,18,18,20,0,4,6,6,6,1,22,18,18,18,22,2,6,6,4,2,22,18,15,19,22,1,4,3,0,2,2,3,1,0,22,18,14,12,11,14,17,20,0,2,2,0,22,23,1,5,9,6,2,23,1,0,1,1,22,20,17,14,11,10,10,13,16,20,23,0,23,0,1,3,5,5,3,1 };
	
	private MissionSlotScript[] slots;
	private Vector3[] slotPositions;
	private bool[] slotVisible;
	
	private int selectedSlot = -1;
	
	public void Awake()
	{
		main = this;
		GetElements();
		
		dotEffectTimer = 0;
		slotEffectTimer = 0;
		
		// Compares height to width, so taller screens take the first layout: 1136 by 640 gives
		// 1.775 and takes it, while 960 by 640 gives 1.5 and takes the second.
		float h = Screen.height;
		float w = Screen.width;
		float ratio = h / w;
		
		if (ratio > 1.66f)
		{
			professorLine.transform.localPosition = new Vector3(3.2f, 2.22f, 0.1f);
			chatBox.transform.localPosition = new Vector3(5.2f, 1.3f, -0.1f);
			
			infoBars.transform.localPosition = new Vector3(4.2f, -2.4f, -2.0f);
		}
		else
		{
			professorLine.transform.localPosition = new Vector3(3.2f, 2.1f, 0.1f);
			chatBox.transform.localPosition = new Vector3(5.2f, 1.75f, -0.1f);
			
			infoBars.transform.localPosition = new Vector3(5.2f, -2.0f, -2.0f);
		}
	}
	
	protected override void GetElements()
	{
		// Must run first, because it allocates the slots array that the pool setup below writes
		// into.
		GenerateInfo();
		
		if (scrollElements == null)
		{
			scrollElements = new List<ScrollElement>();
			
			Vector3 slotPosition = firstSlot;
			
			slots[0] = Instantiate(slotPrefab) as MissionSlotScript;
			slots[0].transform.parent = transform;
			slots[0].transform.localPosition = slotPosition;
			
			scrollElements.Add(new ScrollElement(slots[0].transform));
			
			for (int i = 1; i < 40; i++)
			{
				// Steps by slotDistance along the angle, with sin for x and cos for y: k = 0 moves
				// straight up by 1.855, and k = 6 moves right by 1.855.
				slotPosition += new Vector3(slotDistance * Mathf.Sin(slotAngle[i] * pi12), slotDistance * Mathf.Cos(slotAngle[i] * pi12), 0);
				
				slots[i] = Instantiate(slotPrefab) as MissionSlotScript;
				slots[i].transform.parent = transform;
				slots[i].transform.localPosition = slotPosition;
				
				scrollElements.Add(new ScrollElement(slots[i].transform));
			}
		}
	}
	
	protected override void Update()
	{
		base.Update();
		
		dotEffectTimer += Time.deltaTime;
		// The dot timer keeps running and wraps after 51 seconds.
		if (dotEffectTimer > 51) dotEffectTimer = 0;
		
		// The slot timer only advances while a slot is selected and wraps every 3 seconds.
		if (selectedSlot == -1) return;
		
		slotEffectTimer += Time.deltaTime;		
		if (slotEffectTimer > 3) slotEffectTimer = 0;
	}
	
	public void ScrollToItem(int index)
	{
		// Negates the slot position, so that slot's position plus the offset sums to zero.
		Offset = -slotPositions[index];
	}
	
	protected override void UpdateScroll()
	{
		if (slots == null) return;

		int firstVisiblePosition = 0;
		// Finds the first slot whose offset y lies strictly between -10 and 10. If no slot does,
		// the index ends at slots.Length.
		for (; firstVisiblePosition < slots.Length; firstVisiblePosition++)
		{
			Vector3 pos = slotPositions[firstVisiblePosition] + offset;
			if (pos.y > -10 && pos.y < 10)
			{
				break;
			}
		}
		
		// The window covers one slot per pooled element. Pool entry i - firstVisiblePosition
		// stands for slot i.
		int lastVisiblePosition = firstVisiblePosition + 40;
		
		// With 100 missions and a first visible slot of 75, the window would end at 115. It is cut
		// to 100, and pool entries 25 to 39 are hidden.
		if (lastVisiblePosition > GoMission.missionCount)
		{
			lastVisiblePosition = GoMission.missionCount;
			for (int i = lastVisiblePosition - firstVisiblePosition; i < 40; i++)
			{
				scrollElements[i].transform.gameObject.SetActive(false);
			}
		}
		
		for (int i = firstVisiblePosition; i < lastVisiblePosition; i++)
		{
			slots[i] = scrollElements[i - firstVisiblePosition].transform.GetComponent<MissionSlotScript>();
			scrollElements[i - firstVisiblePosition].transform.gameObject.SetActive(true);
			scrollElements[i - firstVisiblePosition].initialPosition = slotPositions[i];
			slots[i].Index = i;
		}
		
		base.UpdateScroll();
	}
	
	public void Refresh()
	{
		UpdateScroll();
		messageLabel.text = string.Empty;
		ShowMessage();
	}
	
	public void RefreshItems()
	{		
		foreach (ScrollElement element in scrollElements)
		{
			MissionSlotScript missionSlot = element.transform.GetComponent<MissionSlotScript>();
			if (missionSlot != null)	missionSlot.Refresh(true);
		}
		ShowMessage();
	}
	
	public void ClearMessage(bool completed)
	{
		// Makes the next ShowMessage show the retry text once.
		failedLastMission = true;
		messageLabel.text = string.Empty;
	}
	
	public void DidShow()
	{
		
	}
	
	private void ShowMessage()
	{
		// The missing key reads as 0, so a fresh install starts at the welcome text.
		int firstGame = PlayerPrefs.GetInt("firstGame", 0);
		if (firstGame == 0)
		{
			messageLabel.text = "Welcome to BlastBall,\nthe abstract puzzle game\nthat actively trains your brain.";
			backButton.Label.text = "Continue";
			storeButton.Enabled= false;
		}
		else if (firstGame == 1)
		{
			messageLabel.text = "The goal in BlastBall\nis to create rows of five.\nSelect mission 1 and\nI’ll teach you how.";
			backButton.Label.text = "Continue";
			storeButton.Enabled= false;
		}
		else
		{
			backButton.Label.text = "Back";
			storeButton.Enabled= true;
			storeButton.Label.text = "Store";
			
			if (failedLastMission)
			{
				messageLabel.text = "Oops. That didn’t go too well.\nTry again, and remember,\nyour goal is to complete\na row of five.";
				failedLastMission = false;
			}
			else messageLabel.text = GoMission.info[GoSession.main.GetNextMission()].message;
		}
	}
	
	
	
	private void GenerateInfo()
	{
		slots = new MissionSlotScript[GoMission.missionCount];
		slotPositions = new Vector3[GoMission.missionCount];
		slotVisible = new bool[GoMission.missionCount];
		
		slotPositions[0] = firstSlot;
		
		for (int i = 1; i < slotPositions.Length; i++)
		{
			slotPositions[i] = slotPositions[i-1] + new Vector3(slotDistance * Mathf.Sin(slotAngle[i] * pi12), slotDistance * Mathf.Cos(slotAngle[i] * pi12), 0);
		}
	}
	
	public float DotEffectTimer
	{
		get { return dotEffectTimer; }
	}
	
	public float SlotEffectTimer
	{
		get { return slotEffectTimer; }
	}
	
	public int SelectedSlot
	{
		get { return selectedSlot; }
	}
	
	public void DidTapSlot(int index)
	{
		// Slot 0 always opens. Another slot opens when its own status or the previous slot's
		// status is nonzero, so status 1 on slot 3 opens slot 4.
		if (index == 0 || (GoSession.main.levelStatus[index] != 0 || GoSession.main.levelStatus[index - 1] != 0))
		{
			selectedSlot = index;
			slotEffectTimer = 0;
			missionInfo.SetLevel(selectedSlot);
			missionInfo.Show();
		}
	}
	
	public void DidTapBackButton()
	{
		// Steps the flag from 0 to 1 and then to 2, refreshing the text each time. Only at 2 or
		// above does the button leave the screen.
		int firstGame = PlayerPrefs.GetInt("firstGame", 0);
		if (firstGame == 0)
		{
			PlayerPrefs.SetInt("firstGame", 1);
			ShowMessage();
		}
		else if (firstGame == 1)
		{
			PlayerPrefs.SetInt("firstGame", 2);
			ShowMessage();
		}
		else
		{
			AppController.Default.TapMissionBack();
		}
	}
	
	public void DidTapStoreButton()
	{
		
	}
	
	public void DidPressButton (int index)
	{
	}
	
	private void StartGame()
	{
		AppController.Default.DidTapMissionStart(selectedSlot);
	}
}
