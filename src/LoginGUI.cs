/*
 * Shows a sign-in window through OnGUI while windowOpen is set. Start opens it when the saved
 * prompt option is on and the session is anonymous, and doLogin opens it on request. Its buttons
 * hand a new session to signIn, which makes it Session.current and closes the window, or keeps the
 * window open with a message when CS2N refuses.
 */
using UnityEngine;

// The login window: signs in to CS2N or as a local user. While it is open the menu is locked.
public class LoginGUI : MonoBehaviour
{
    bool windowOpen = false;
    string userName = "";
    string password = "";
    string message = "";

    public bool enableLoginPrompt
    {
        // Kept as 1 or 0; when unset it reads 0, so the prompt stays off until it is turned on.
        get { return PlayerPrefs.GetInt("PromptLogin", 0) == 1; }
        set { PlayerPrefs.SetInt("PromptLogin", value ? 1 : 0); }
    }

    static bool isAnonymous()
    {
        // Anonymous means either a session that reports itself offline or a guest session.
        return !Session.current.IsOnline() || Session.current as GuestSession != null;
    }

    void Start()
    {
        windowOpen = enableLoginPrompt && isAnonymous();
    }

    public bool isWindowOpen()
    {
        return windowOpen;
    }

    // Opens the window while the session is anonymous; signed in, logs out to a guest session.
    public void doLogin()
    {
        if (isAnonymous())
        {
            message = "";
            windowOpen = true;
        }
        else
        {
            Session.current = new GuestSession();
        }
    }

    void OnGUI()
    {
        // A new control id is taken on every pass and used as the window id.
        if (windowOpen)
            GUILayout.Window(GUIUtility.GetControlID(FocusType.Passive), new Rect(250f, 200f, 300f, 180f), loginWindow, "Login");
    }

    void loginWindow(int windowId)
    {
        GUILayout.Label("User name:");
        userName = GUILayout.TextField(userName);
        GUILayout.Label("Password:");
        password = GUILayout.PasswordField(password, '*');

        if (message != "")
            GUILayout.Label(message);

        if (GUILayout.Button("Sign in to CS2N"))
        {
            // An empty user name is stopped here, so neither kind of session is ever built for it.
            if (userName == "")
                message = "Please enter a user name";
            else
                signIn(CS2N.SignIn(userName, password), "CS2N refused that user name or password");
        }

        // A new LocalSession creates the user's file when it is missing, so this sign-in is never
        // refused and passes no message.
        if (GUILayout.Button("Local user"))
        {
            if (userName == "")
                message = "Please enter a user name";
            else
                signIn(new LocalSession(userName), null);
        }

        // Cancel leaves the typed password and any message in place.
        if (GUILayout.Button("Cancel"))
            windowOpen = false;
    }

    void signIn(Session session, string refused)
    {
        if (session == null)
        {
            message = refused;
            return;
        }
        Session.current = session;
        // The user name stays in the field for the next sign-in; only the password is cleared.
        password = "";
        message = "";
        windowOpen = false;
    }
}
