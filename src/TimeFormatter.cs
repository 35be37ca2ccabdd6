/*
 * Formats a float count of seconds as hh:mm:ss, flooring each part, so 3725.9 becomes 01:02:05.
 * Hours do not wrap at 24, and valObj must be a boxed float or unboxing throws.
 */
using UnityEngine;

public class TimeFormatter : IValueFormatter {

    public string format(object valObj) {
        float seconds = (float)valObj;
        int hours = Mathf.FloorToInt(seconds / 60f / 60f);
        seconds -= hours * 60 * 60;
        int minutes = Mathf.FloorToInt(seconds / 60f);
        seconds -= minutes * 60;

        int iSeconds = Mathf.FloorToInt(seconds);
        return pad(hours) + ":" + pad(minutes) + ":" + pad(iSeconds);
    }

    private string pad(int val) { 
        if(val == 0) {
            return "00";
        } else if(val < 10) {
            return "0" + val;
        } else {
            return val.ToString();
        }
    }

}
