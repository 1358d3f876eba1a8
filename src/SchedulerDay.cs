/*
 * Plain holder for one weekday's planner state: IsChecked is 1 for on and 0 for off, and Time is
 * the chosen hour.
 */
using System;

public class SchedulerDay {

    private int _isChecked;
    private DateTime _time;

    public int IsChecked {
        get {
            return _isChecked;
        }
        set {
            _isChecked = value;
        }
    }

    public DateTime Time {
        get {
            return _time;
        }
        set {
            _time = value;
        }
    }

}
