// Nobody signed in: online, with nothing passed.
public class GuestSession : Session
{
    public override bool IsOnline() { return true; }

    protected override bool HasPassed(string slug) { return false; }
}
