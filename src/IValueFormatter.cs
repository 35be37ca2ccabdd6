/// <summary>
/// Contract that turns any object value into a string.
/// </summary>
public interface IValueFormatter
{
    string format(object val);
}
