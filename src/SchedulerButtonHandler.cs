/*
 * Drives the weekly practice planner screen: seven day rows, ids 0 to 6, each with a Yes/No check
 * label and an hour slider. On Awake it loads each day from PlayerPrefs, seeds any unsaved day as
 * on at 12:00, and pushes the state into the UI. The day and slider handlers then read the UI
 * back, reschedule that day's reminder through SchedulerNotificationUtil, and save the new state.
 * The handlers treat the check label's text, not the days dictionary, as the current on/off state.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SchedulerButtonHandler : MonoBehaviour {

    /// <summary>
    /// Maps each day id to its loaded state. It stays null until Awake fills it, and the handlers
    /// do nothing before then.
    /// </summary>
    private Dictionary<int, SchedulerDay> days;
    private AudioSource clickSoundSource;
    private string _timeFormat = "HH:mm";
    /// <summary>
    /// Default hour for a day with no saved entry. It is not two characters long, so it is parsed
    /// with the H:mm pattern.
    /// </summary>
    private string _initTimeForPractice = "12:00";

    void Awake() {
        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
        GetSchedulerValues();
    }

    public void HandleDayButton(int id)
    {
        if (days == null) {
            return;
        }
        clickSoundSource.Play();
        // The label is flipped first, so isModeOn is the new state that gets scheduled and saved.
        bool isModeOn = SwitchModeAndReturnCurrentState(id);
        float valueInProgressBar = GameObject.Find("SliderHolder" + id).GetComponentInChildren<Slider>().value;
        // This call must come before SetPlayerPrefs, because SetNotifications reads the previously
        // saved flag to decide whether an old reminder needs cancelling.
        SetNotifications(id, isModeOn, DateFromProgressBar(valueInProgressBar));
        SetPlayerPrefs(id, isModeOn, StringFromProgressBar(valueInProgressBar));
    }

    public void HandleSliderChangeValue(int id) {
        if (days == null) {
            return;
        }
        clickSoundSource.Play();
        float valueInProgressBar = GameObject.Find("SliderHolder" + id).GetComponentInChildren<Slider>().value;
        ChangeHourView(id, valueInProgressBar);
        SetNotifications(id, IsModeOn(id), DateFromProgressBar(valueInProgressBar));
        SetPlayerPrefs(id, IsModeOn(id), StringFromProgressBar(valueInProgressBar));
    }
    
    public void HandleBackButton()
    {
        clickSoundSource.Play();
        Application.LoadLevel ("PianoScene");
    }

    /// <summary>
    /// Cancels only when the saved flag is nonzero, so a day saved as off is not cancelled again.
    /// It then schedules a fresh weekly reminder if the day is on.
    /// </summary>
    private void SetNotifications(int dayId, bool isOn, DateTime time) {
        SchedulerNotificationUtil schedulerNotificationUtil = new SchedulerNotificationUtil();
        if (PlayerPrefs.GetInt("SchedulerDay" + dayId, 0) != 0) {
            schedulerNotificationUtil.CancelSchedulerNotification(dayId);
        }
        if (isOn) {
            schedulerNotificationUtil.SetSchedulerNotification(dayId, time);
        }
    }

    private void ChangeHourView(int id, float value) {
        Text label = GameObject.Find("SliderHolder" + id).GetComponentInChildren<Text>();
        label.text = StringFromProgressBar(value);
    }

    private void SetPlayerPrefs(int id, bool isOn, string time) {
        PlayerPrefs.SetString("SchedulerDayTime" + id, time);
        if (isOn) {
            days[id].IsChecked = 1;
            PlayerPrefs.SetInt("SchedulerDay" + id, 1);
        } else {
            days[id].IsChecked = 0;
            PlayerPrefs.SetInt("SchedulerDay" + id, 0);
        }
    }

    private bool IsModeOn(int modeId) {
        Text check = GameObject.Find("Check" + modeId).GetComponentInChildren<Text>();
        if (check.text.Equals("Yes"))
            return true;
        return false;
    }

    private bool SwitchModeAndReturnCurrentState(int id) {
        Text check = GameObject.Find("Check" + id).GetComponentInChildren<Text>();
        if (check.text.Equals("Yes")) {
            check.text = "No";
            return false;
        } else {
            check.text = "Yes";
            return true;
        }
    }

    /// <summary>
    /// A stored flag of -1 means the day was never saved. Such a day is switched on at 12:00,
    /// scheduled and saved, so the read of SchedulerDayTime below finds that default.
    /// </summary>
    private void GetSchedulerValues() {
        days = new Dictionary<int, SchedulerDay>();
        for (int i=0; i<7; i++) {
            var day = new SchedulerDay();
            days.Add(i, day);
            days[i].IsChecked = PlayerPrefs.GetInt("SchedulerDay" + i, -1);
            if(days[i].IsChecked == -1) {
                days[i].IsChecked = 1;
                days[i].Time = DateFromString(_initTimeForPractice);
                SetNotifications(i, true, DateFromString(_initTimeForPractice));
                SetPlayerPrefs(i, true, _initTimeForPractice);
                GameObject.Find("Check" + i).GetComponentInChildren<Text>().text = "Yes";
            }
            string todayTime = PlayerPrefs.GetString("SchedulerDayTime" + i);
            days[i].Time = DateFromString(todayTime);
            if(days[i].IsChecked == 1) {
                GameObject.Find("Check" + i).GetComponentInChildren<Text>().text = "Yes";
                GameObject.Find("SliderHolder" + i).GetComponentInChildren<Text>().text = todayTime;
                GameObject.Find("SliderHolder" + i).GetComponentInChildren<Slider>().value = ProgressFromDate(days[i].Time);
            } else {
                GameObject.Find("Check" + i).GetComponentInChildren<Text>().text = "No";
                GameObject.Find("SliderHolder" + i).GetComponentInChildren<Text>().text = todayTime;
                GameObject.Find("SliderHolder" + i).GetComponentInChildren<Slider>().value = ProgressFromDate(days[i].Time);
            }
        }
    }

    /// <summary>
    /// Strings of any length other than 2 are parsed with "H:mm" (the format minus its first
    /// letter), which accepts both "8:00" and "12:00". A failed parse leaves date at DateTime's
    /// default value, whose time is midnight.
    /// </summary>
    private DateTime DateFromString(string stringDate) {
        DateTime date;
        if (stringDate.Length == 2) {
            DateTime.TryParseExact(stringDate, _timeFormat, null, System.Globalization.DateTimeStyles.None, out date);
        } else {
            DateTime.TryParseExact(stringDate, _timeFormat.Substring(1), null, System.Globalization.DateTimeStyles.None, out date);
        }
        return date;
    }

    private string StringFromDate(DateTime date) {
        return date.ToString(_timeFormat);
    }

    /// <summary>
    /// Maps the slider's 0..1 range onto a whole hour by rounding up. For example, 0.3 gives 7.2,
    /// which rounds up to 8 and is parsed from "8:00"; 0.5 gives exactly 12.
    /// </summary>
    private DateTime DateFromProgressBar(float progress) {
        double exactHour = progress * 24f;
        int hour = (int)Math.Ceiling(exactHour);
        return DateFromString(hour + ":00");
    }

    /// <summary>
    /// Inverse of DateFromProgressBar for whole hours: 12:00 gives 12 / 24 = 0.5, which maps back
    /// to 12:00.
    /// </summary>
    private float ProgressFromDate(DateTime date) {
        string hours = date.ToString("HH");
        float parsedHours;
        float.TryParse(hours, out parsedHours);
        return parsedHours / 24.0f;
    }

    private string StringFromProgressBar(float progress) {
        DateTime date = DateFromProgressBar(progress);
        return StringFromDate(date);
    }
}
