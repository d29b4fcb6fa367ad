/*
 * Runs the puzzle countdown stored in PuzzleParams.Instance.timeCount and shows it as a number and
 * a fill bar. Each frame it ticks the timer down unless fever time or pause is on, redraws the
 * bar, and counts down the time-recovery popup. ItemUse has to run before TimeSetUp or
 * TimeCountStart for its bonus to count, since both add itemUseAddTime to timeCountMax.
 * TimeCountStart also needs Start to have cached pParams first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzleTimeController : MonoBehaviour
{
	public SpriteNumber mySN;
	public Image timeBarImage;
	public GameObject timeRecovery;

	private float displayCount;
	private bool isDisplay;
	private PuzzleParams pParams;
	
	private float itemUseAddTime;

	private float displayTime = 1.75f;
	
	private void Awake()
	{
	}
	
	private void Start()
	{
		pParams = PuzzleParams.Instance;
		timeRecovery.GetComponent<SpriteRenderer>().enabled = false;
	}	

	// Update is called once per frame
	private void Update()
	{
		TimeUpdate();
		TimeBarUpdate();
		
		TimeRecoveryDisplayUpdate();
	}
	
	private void TimeRecoveryDisplayStart()
	{
		timeRecovery.GetComponent<SpriteRenderer>().enabled = true;
		displayCount = displayTime;
		isDisplay = true;
		timeRecovery.SendMessage("WaitMotionStart",SendMessageOptions.DontRequireReceiver);
	}
	
	private void TimeRecoveryDisplayUpdate()
	{
		if(!isDisplay)
		{
			return;
		}
		
		displayCount -= Time.deltaTime;
		
		if(displayCount <= 0f) TimeRecoveryDisplayEnd();
	}
	
	private void TimeRecoveryDisplayEnd()
	{
		timeRecovery.GetComponent<SpriteRenderer>().enabled = false;
		displayCount = 0f;
		isDisplay = false;
	}

	private void TimeBarUpdate()
	{
		mySN.Value = Mathf.CeilToInt(PuzzleParams.Instance.timeCount);
		// Fill is time left over the full starting time; with max 60 and an item bonus of 10, 35
		// seconds left gives 0.5.
		timeBarImage.fillAmount = PuzzleParams.Instance.timeCount / (PuzzleParams.Instance.timeCountMax + itemUseAddTime);
	}

	private void TimeUpdate()
	{
		if(pParams == null) pParams = PuzzleParams.Instance;

		if(pParams.isFeverTime)
		{
			return;
		}

		if(pParams.isPuzzlePause) 
		{
			return;
		}

		if(pParams.isPuzzleTimeRunning)
		{
			// Once the count reaches zero or below, it is clamped to 0 and TimeCountEnd clears
			// isPuzzleTimeRunning, which stops further ticks.
			if(PuzzleParams.Instance.timeCount > 0f)
			{
				PuzzleParams.Instance.timeCount -= Time.deltaTime;
			}
			else
			{
				PuzzleParams.Instance.timeCount = 0f;
				TimeCountEnd();
			}
		}
	}

	public void AddTimeCount()
	{
		// A combo that is a multiple of 5 adds 5 seconds and shows the popup: combo 10 adds time,
		// combo 12 does not. Combo 0 also passes the modulo test. Nothing is added once the timer
		// sits at exactly 0.
		if(PuzzleParams.Instance.timeCount == 0f) return;

		int combo = PuzzleParams.Instance.curCombo;
		
		if(combo %5 == 0)
		{
			PuzzleParams.Instance.timeCount += 5;
			TimeRecoveryDisplayStart();
		}
	}

	public void ItemUse()
	{
		itemUseAddTime = PuzzleParams.Instance.timeCountAdd;
	}

	public void TimeSetUp()
	{
		PuzzleParams.Instance.timeCount = PuzzleParams.Instance.timeCountMax + itemUseAddTime;

		mySN.Value = Mathf.CeilToInt(PuzzleParams.Instance.timeCount);
		timeBarImage.fillAmount = PuzzleParams.Instance.timeCount / (PuzzleParams.Instance.timeCountMax + itemUseAddTime);
	}

	public void TimeCountStart()
	{
		PuzzleParams.Instance.timeCount = PuzzleParams.Instance.timeCountMax + itemUseAddTime;
		pParams.isPuzzleTimeOver = false;
		pParams.isPuzzleTimeRunning = true;
	}

	public void TimeCountPause()
	{
		pParams.isPuzzleTimeRunning = false;
	}

	public void TimeCountReseme()
	{
		pParams.isPuzzleTimeRunning = true;
	}

	public void TimeCountEnd()
	{
		pParams.isPuzzleTimeOver = true;
		pParams.isPuzzleTimeRunning = false;
	}
}
