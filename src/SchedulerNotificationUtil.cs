/*
 * Schedules and cancels one weekly repeating reminder per planner day. SetSchedulerNotification
 * starts from today's midnight plus the chosen hour, shifts it to the wanted weekday, and pushes
 * it a week forward if it is not in the future. It then passes its distance from now in seconds to
 * LocalNotification with a one-week repeat. Each day's reminder id is its day id plus
 * ID_MULTIPLIER, so cancelling and setting the same day hit the same reminder.
 */
using System;
using UnityEngine;

public class SchedulerNotificationUtil : MonoBehaviour {

    /// <summary>
    /// Seven days of 24 hours of 3600 seconds, passed as the repeat interval.
    /// </summary>
    public const long WEEK_SECONDS = 604800;
    private const int ID_MULTIPLIER = 65485;
    private long nowTime;

    public void CancelSchedulerNotification(int scheduleDayOfTheWeekId) {
        LocalNotification.CancelNotification(scheduleDayOfTheWeekId + ID_MULTIPLIER);
    }

    public void SetSchedulerNotification(int scheduleDayOfTheWeekId, DateTime scheduleHour) {
        DateTime localDateTime = DateTime.Now;
        localDateTime = ResetHourMinutesAndSeconds(localDateTime);
        localDateTime = AddHoursToDate(localDateTime, scheduleHour);
        localDateTime = ChangeDayOfTheWeekToClosestWanted(localDateTime, scheduleDayOfTheWeekId);
        long timeDifferenceInSeconds = CalculateDateDiffrenceFromNowInSeconds(localDateTime);
        SetWeeklyNotification(scheduleDayOfTheWeekId, timeDifferenceInSeconds);
    }

    public void SetWeeklyNotification(int scheduleDayOfTheWeekId, long scheduleTimeFromNowInSeconds) {
        LocalNotification.SendRepeatingNotification(scheduleDayOfTheWeekId + ID_MULTIPLIER,
               scheduleTimeFromNowInSeconds, WEEK_SECONDS, "Piano Learn",
               "Scheduler: Time to learn!", new Color32(0xff, 0x44, 0x44, 255),
               true, true, true, string.Empty);
    }

    private DateTime ResetHourMinutesAndSeconds(DateTime dateTime) {
        dateTime = dateTime.AddHours(-dateTime.Hour);
        dateTime = dateTime.AddMinutes(-dateTime.Minute);
        dateTime = dateTime.AddSeconds(-dateTime.Second);
        return dateTime;
    }

    private DateTime AddHoursToDate(DateTime date, DateTime hoursToAdd) {
        return date.AddHours(hoursToAdd.Hour);
    }

    /// <summary>
    /// Day id 0 is Monday and 6 is Sunday: the offset is the wanted id minus today's position in a
    /// Monday-first week. For example, on a Wednesday, id 0 gives AddDays(-2), the past Monday,
    /// which the check below moves to next Monday.
    /// </summary>
    private DateTime ChangeDayOfTheWeekToClosestWanted(DateTime date, int wantedDayId) {
        switch (date.DayOfWeek) {
            case DayOfWeek.Monday:
                date = date.AddDays(wantedDayId);
                break;
            case DayOfWeek.Tuesday:
                date = date.AddDays(wantedDayId - 1);
                break;
            case DayOfWeek.Wednesday:
                date = date.AddDays(wantedDayId - 2);
                break;
            case DayOfWeek.Thursday:
                date = date.AddDays(wantedDayId - 3);
                break;
            case DayOfWeek.Friday:
                date = date.AddDays(wantedDayId - 4);
                break;
            case DayOfWeek.Saturday:
                date = date.AddDays(wantedDayId - 5);
                break;
            case DayOfWeek.Sunday:
                date = date.AddDays(wantedDayId - 6);
                break;
        }
        return AddOneWeekIfDateIsInThePast(date);
    }

    private DateTime AddOneWeekIfDateIsInThePast(DateTime date) {
        if (DateTime.Compare(date, DateTime.Now) <= 0) {
            return date.AddDays(7);
        }
        return date;
    }

    /// <summary>
    /// Both times are converted to UTC before subtracting, and the seconds are truncated to a whole
    /// number.
    /// </summary>
    private long CalculateDateDiffrenceFromNowInSeconds(DateTime date) {
        DateTime localDateTimeInUTC = DateTime.Now.ToUniversalTime();
        DateTime notificationDateInUTC = date.ToUniversalTime();
        TimeSpan span = notificationDateInUTC - localDateTimeInUTC;
        return (int)span.TotalSeconds;
    }

}
