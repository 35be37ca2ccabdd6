/// <summary>
/// Clamps val to the range min to max, checking min first.
/// </summary>
public class NumberUtil {

    public static float Clamp(float val, float min, float max) {
        if(val < min) {
            return min;
        } else if(val > max) {
            return max;
        } else {
            return val;
        }
    }

}
