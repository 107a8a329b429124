// An achievement of a product; passed says whether the session it came from has passed it.
public class Achievement
{
    public string name;
    public string slug;
    public string description;
    public bool passed;
    public ImageRef icon;
}
