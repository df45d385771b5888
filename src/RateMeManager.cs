/*
 * Runs a star-rating panel in which the toggles keep a running star count. Pressing rate opens the
 * store link only when enough stars are set, then marks the prompt as done so ShowRate never opens
 * it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class RateMeManager : MonoBehaviour 
{
	[Header("Setup")]
	public GameObject rateMePanel;
	[Header("Buttons")]
	public Button rateButton;
	public Button laterButton;
	[Header("Stars")]
	public List<Toggle> starsToggles;

	public static RateMeManager instance;

	private int currentRate = 1;
	public int starsRequired = 3;

	//change whit your id
	public string googlePlayUrl;
    public string iOsUrl;

	void Awake ()
	{
		instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		SetupRateMe();
		CountStars(true);
	}

	private void SetupRateMe()
	{
		// The loop starts at index 1, so the first toggle gets neither a value listener nor a
		// hover trigger.
		for (int i = 1; i < starsToggles.Count ; i++)
		{
			starsToggles[i].onValueChanged.AddListener(CountStars);

			EventTrigger trigger = starsToggles[i].gameObject.AddComponent<EventTrigger>();

			EventTrigger.Entry entry = new EventTrigger.Entry();

			entry.eventID = EventTriggerType.PointerEnter;

			entry.callback.AddListener((data)=> {OnChangeBaseEventData(data);});

			trigger.triggers.Add(entry);
		}
		if(rateButton != null)
			rateButton.onClick.AddListener(ButtonRate);
		if(laterButton != null)
			laterButton.onClick.AddListener(ButtonLater);
	}

	public void OnChangeBaseEventData(BaseEventData data)
	{
		OnChangeToggle(((PointerEventData)data).pointerEnter.GetComponentInParent<Toggle>());
	}

	/// <summary>
	/// Hovering a star turns on every toggle before it in the list and turns off every one after
	/// it, leaving the hovered one as it is. Hovering the third of five sets 1 and 2 on and 4 and 5
	/// off. Toggles are matched by name.
	/// </summary>
	public void OnChangeToggle(Toggle current)
	{
		bool startChange = false;

		for (int i = 0; i < starsToggles.Count; i++)
		{
			if(starsToggles[i].name==current.name)
			{
				startChange=true;	
			}

			if(startChange && current.name != starsToggles[i].name)
			{
				starsToggles[i].isOn=false;
			}
			else if(current.name != starsToggles[i].name)
			{
				starsToggles[i].isOn=true;
			}
		}
	}

	public void CountStars(bool b)
	{
		int count = 0;

		for (int i = 0; i < starsToggles.Count; i++)
		{
			if(starsToggles[i].isOn)
				count++;
		}

		currentRate = count;

	}

	public void ButtonRate()
	{
		rateMePanel.SetActive(false);

		// With the default of 3 required, a rating of 2 only closes the panel.
		if(currentRate>=starsRequired)
		{
			Application.OpenURL(googlePlayUrl);
		}

		PlayerPrefs.SetInt("RateValue", 1);
	}

	public void ButtonLater()
	{
		rateMePanel.SetActive(false);
	}

	public void ShowRate()
	{
		if(PlayerPrefs.GetInt("RateValue", 0) == 0)
			rateMePanel.SetActive(true);
	}
}
