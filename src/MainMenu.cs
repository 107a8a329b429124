/*
 * Draws the main menu with Unity's immediate-mode GUI: a top bar of login and tab buttons, a side
 * panel of level sections, and a content area that shows badges, options, robot choice or the
 * selected level's details. Awake splits the product table's levels into curriculum and camp lists
 * by the text before the first '/' in each level name. SetMenuMode then builds per-section style
 * lists for the active mode, which OnGUI indexes by section position, so the style lists and the
 * section names must stay aligned. Update reloads the table when the platform changes and runs a
 * one-time version check against a CS2N session. Static fields keep the selected tab, platform,
 * level scroll and last started level per mode across instances of the menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RobotInterface;
using System.Linq;
using System.Text;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Tab identifiers compared against selected_tab; any value other than these three, including
    /// null at start, makes OnGUI show the selected level's details.
    /// </summary>
    public const string OPTIONS_TAB = "OPTIONS";
    public const string BADGES_TAB = "BADGES";
    public const string ROBOTS_TAB = "ROBOTS";
    /// <summary>
    /// Compared with the text typed into the admin popup before LocalSession.ClearUsers is called.
    /// </summary>
    internal const string ADMIN_PASSWORD = "<ADMIN_PASSWORD>";

    /// <summary>
    /// Static, so the open tab is kept when the menu object is created again; picking a level in
    /// the side panel sets it to a value that matches no tab.
    /// </summary>
    private static string selected_tab;

    public Rect contentRect;
    public Rect categoryBannerRect;

    #region Integers

    int categoryIndex = 0;
    int guispace1 = 375;
    int guispace2 = 0;
    int guispace3 = 0;
    int guispace4 = 0;
    int guispace5 = 0;
    int challengeOffsetY = 86;
    /// <summary>
    /// Horizontal space added after the top bar's group of buttons.
    /// </summary>
    public int horzPad = 7;
    #endregion

    #region Styles

    public GUIStyle robotButtonStyle;
    public GUIStyle robotButtonStyleRed;

    public GUIStyle whiteBannerStyle;

    public Rect whiteBannerRect;
    public Rect blackDescriptionRect;
    public Rect schematicRect;
    public Rect startingPointLabelRect;
    public Rect startingPointRect;
    public Rect startButtonRect;
    public Rect specificationDocumentRect;
    public Rect robotLabelRect;
    public Rect verticalLineRect;
    public Rect robotStatsRect;
    public Rect robotButtonsRect;
    public Rect achievementRec;

    public GUIStyle bannerStyle;

    #endregion

    public GUISkin skin;

    #region Options page rects

    public Rect optionsBackgroundRect;

    #endregion

    #region Robot Page Rects

    public Rect robotsBackgroundRect;

    #endregion

    #region Styles

    public GUIStyle whiteBackgroundStyle;
    public Texture2D defaultBackground;
    public Texture2D robotBackground;
    public GUIStyle blackDividerStyle;
    public GUIStyle whiteDividerStyle;
    public GUIStyle backgroundStyle;

    #endregion

    public int vertPad = 0;

    #region Styles    

    public GUIStyle tabStyle;
    public GUIStyle sidebarHeaderStyle;
    public GUIStyle sidebarBodyStyle;
    public GUIStyle sidebarButtonStyle;
    public float minSidebarButtonHeight;
    public GUIStyle sidebarButtonDisabledStyle;

    public GUIStyle bottomContentStyle;
    public GUIStyle blackTextStyle;
    public GUIStyle blackTextStyle2;
    public GUIStyle blackTextStyle3;
    public GUIStyle whiteTextStyle;

    public GUIStyle blackTitleTextStyle;
    public GUIStyle redTitleStyle;
    public GUIStyle whiteTitleTextStyle;
    public GUIStyle marginTextStyle;
    public GUIStyle homeScreenTitleStyle;

    public GUIStyle optionsTextStyle;
    public GUIStyle optionsTextStyleBold;

    public GUIStyle homeButtonStyle;
    public GUIStyle homeButtonStyleRed;

    public GUIStyle loginButtonStyle;
    public GUIStyle loginButtonStyleRed;

    public GUIStyle logoutButtonStyle;
    public GUIStyle logoutButtonStyleRed;

    public GUIStyle optionsButtonStyle;
    public GUIStyle optionsButtonStyleRed;

    public GUIStyle badgesButtonStyle;
    public GUIStyle badgesButtonStyleRed;

    public GUIStyle robotsButtonStyle;
    public GUIStyle robotsButtonStyleRed;

    public GUIStyle starStyle;
    public float starOffSet;

    public GUIStyle startButtonStyle;
    public GUIStyle startButtonStyleRed;
    public GUIStyle pdfButtonStyle;
    public GUIStyle reportButtonStyle;
    public GUIStyle refreshCS2NButton;
    public GUIStyle profileLinkStyle;

    #endregion

    #region Achievement Screen

    public GUIStyle achievementListStyle;
    public GUIStyle achievementListHeadingStyle;

    #endregion

    public GUIStyle dropDownButtonStyle;
    public GUIStyle dropDownBoxStyle;
    public GUIStyle dropDownListStyle;
    public GUIStyle fixedDropButtonStyle;

    public GUIStyle toggleButtonStyle;
    public GUIStyle clearDataButtonStyle;

    #region badges page
    public GUIStyle badgesHeaderStyle;
    public GUIStyle badgesStyle;
    public GUIStyle badgeBackgroundStyle;
    #endregion

    public GUIStyle tooltipStyle;


    /// <summary>
    /// Scroll positions of the badge list, a level's achievement list and the side panel; the last
    /// two are reset to the top when the platform changes.
    /// </summary>
    private Vector2 badgesScroll = Vector2.zero;
    private Vector2 achievementsScroll = Vector2.zero;
    private Vector2 sidebarScroll = Vector2.zero;
    /// <summary>
    /// Starts at the enum's zero value; Awake and Update compare it with PlatformInfo.current.id to
    /// decide whether the product table must be read again.
    /// </summary>
    private static TPlatformType currentPlatform = 0;
    /// <summary>
    /// Static scroll of the expanded section's level list; it is reset whenever another section is
    /// opened or a mode starts without a stored last level.
    /// </summary>
    private static Vector2 challengeScroll = Vector2.zero;

    /// <summary>
    /// adminMessage also serves as the popup's state: empty shows the password field, non-empty
    /// shows the result and a close button.
    /// </summary>
    private string adminMessage = "";
    private string password = "";

    /// <summary>
    /// Activated and enabled by OnGUI only while the robots tab is open.
    /// </summary>
    public RobotPreview robotPreview;

    #region non-gui stuff
    public Texture2D bannerGradient;
    public Texture2D norlavexLogo;
    Texture2D HomeScreenLiveImage;
    RobotStats robotStats;

    LoginGUI loginGUI;

    private bool subCat = false;

    /// <summary>
    /// While true, OnGUI opens the admin window and disables every other control.
    /// </summary>
    private bool enablePassPopup = false;

    #endregion

    #region Graphics Quality

    public GUIStyle qualityLabelStyle;
    public GUIStyle qualityButtonStyle;
    public GUIStyle qualityButtonStyleRed;
    public GUIStyle qualityBoxStyle;
    public GUIStyle qualityListStyle;

    #endregion

    #region Update Specific Section
    /// <summary>
    /// Filled in by the CS2N version check callbacks in Update; showUpdateButton is set only after
    /// downloadURL has been stored.
    /// </summary>
    string downloadURL = "";
    string updateVersion = "";
    public bool showUpdateButton = false;
    /// <summary>
    /// Limits the version check to one request per Awake; Awake clears it, so a platform change
    /// leads to a new check.
    /// </summary>
    private bool bVersionCheckAlreadyRun = false;
    public GUIStyle updateTextStyle;
    public GUIStyle updateButtonStyle;
    public Rect updateAreaRect;
    #endregion

    static LevelInfo lastLevel = null;

    /// <summary>
    /// Set for one second after Refresh is pressed, so repeat clicks in that window are ignored;
    /// OneSecondClick clears it.
    /// </summary>
    private bool spamClicking = false;

    #region MENU UPDATE

    [Header("MENU UPDATE")]
    public GUISkin campSkin;

    /// <summary>
    /// The curriculum and camp arrays are read in parallel by position: the Nth title, section
    /// button, tab and last-tab textures all belong to the same section.
    /// </summary>
    [Header("Curriculum Assets")]
    public Texture2D[] curriculumTitles;
    public Texture2D[] curriculumSectionNormal;
    public Texture2D[] curriculumSectionHover;
    public Texture2D[] curriculumTabs;
    public Texture2D[] curriculumTabLasts;

    [Header("Camp Assets")]
    public Texture2D[] campTitles;
    public Texture2D[] campSectionNormal;
    public Texture2D[] campSectionHover;
    public Texture2D[] campTabs;
    public Texture2D[] campTabLasts;

    [Header("Shared Assets")]
    public Texture2D[] vexOptionBannars;
    public Texture2D[] e3OptionBannars;

    Texture2D[] optionBanners;

    /// <summary>
    /// Filled in Awake from ProductInfo.current.levels; section names are kept in first-seen order,
    /// and that order is the position used to index the style lists below.
    /// </summary>
    List<LevelInfo> curriculumLevels = new List<LevelInfo>();
    List<string> curriculumSectionNames = new List<string>();
    List<LevelInfo> campLevels = new List<LevelInfo>();
    List<string> campSectionNames = new List<string>();
    /// <summary>
    /// Refer to either the curriculum or the camp lists, as set by CampModeOn or CurriculumModeOn;
    /// they are the same list objects, not copies.
    /// </summary>
    List<LevelInfo> currentLevels = new List<LevelInfo>();
    List<string> currentSectionNames = new List<string>();
    /// <summary>
    /// Position of the expanded section within currentSectionNames; FindIndex leaves it at -1 when
    /// the current level's category is not in the list.
    /// </summary>
    int currentSectionIndex = 0;
    /// <summary>
    /// Static, so the last started level of each mode is brought back when the menu is created
    /// again; only the start buttons set them, and a platform change clears them.
    /// </summary>
    static LevelInfo campLastLevel = null;
    static LevelInfo curriculumLastLevel = null;

    GUIStyle tableText;
    GUIStyle tableTextSelect;

    /// <summary>
    /// Rebuilt on every mode switch; sectionStyles, tabStyles and tabLastStyle need an entry for
    /// each section name, since OnGUI reads them by section position.
    /// </summary>
    List<GUIStyle> titleStyles = new List<GUIStyle>();
    List<GUIStyle> sectionStyles = new List<GUIStyle>();
    List<GUIStyle> tabStyles = new List<GUIStyle>();
    List<GUIStyle> tabLastStyle = new List<GUIStyle>();
    List<GUIStyle> tabIconStyle = new List<GUIStyle>();
    /// <summary>
    /// Tab marker style for the row being drawn; it is replaced by the section's last-tab style on
    /// that section's final level.
    /// </summary>
    GUIStyle currentTab = new GUIStyle();
    List<GUIStyle> optionBannerStyles = new List<GUIStyle>();

    [Header("tool tip Rects and offset")]
    public Rect titleRect;
    public Rect scrollRect;
    public Rect sectionsPanelRect;
    public Rect toggleRect;

    /// <summary>
    /// Vertical distance of the camp toggle's hint text below the toggle itself.
    /// </summary>
    public float toggleTipOffsetY = 25;

    GUIStyle tipiStyle;
    GUIStyle bookStyle;
    GUIStyle grayCenterText;

    bool isCampMode = false;
    /// <summary>
    /// Mode last applied by SetMenuMode; OnGUI compares it with isCampMode, so styles are rebuilt
    /// only when the mode actually changes.
    /// </summary>
    bool hasModeChanged = false;

    Rect toggleTipRect;

    /// <summary>
    /// Level names are paths; the category is the text before the first '/', so "Intro/Drive" gives
    /// "Intro" and a name with no '/' is its own category.
    /// </summary>
    static string GetLevelCategory(LevelInfo level)
    {
        return level.name.Split('/')[0];
    }

    /// <summary>
    /// Takes the text after the last '/', so "Intro/Drive" gives "Drive", "A/B/C" gives "C" and a
    /// name with no '/' is returned whole.
    /// </summary>
    static string GetLevelName(LevelInfo level)
    {
        return level.name.Split('/').Last();
    }

    #endregion


    // used for broken level warning
    bool showRobotWarning = false;

    /// <summary>
    /// Area and styles of the panel shown when a level's required robot differs from the selected
    /// one.
    /// </summary>
    public Rect robotWarningRect;
    public GUIStyle robotWarningBackgroundStyle;
    public GUIStyle robotWarningButtonStyle;

    /// <summary>
    /// Runs when the menu object is created and again from Update after a platform change. It
    /// resets per-instance flags, reads the product table only if the platform changed, fills the
    /// level lists and applies the saved mode. The lists must be empty on entry, which Update
    /// ensures before calling it again.
    /// </summary>
    void Awake()
    {
        Options.Init(false);

        //Set the update to false;
        showUpdateButton = false;
        // Cleared so Update runs the version check once for this pass through Awake.
        bVersionCheckAlreadyRun = false;

        // Looked up in the scene rather than assigned; OnGUI calls it on every pass, so a LoginGUI
        // must exist.
        loginGUI = (LoginGUI)FindObjectOfType(typeof(LoginGUI));

        showRobotWarning = false;

        // Dimension and wheel data for the robots tab; that tab rebuilds it whenever the selected
        // robot's name changes.
        robotStats = new RobotStats(RobotInfo.current);

        // The table is read only when the platform differs from the last one seen; on the call
        // from Update the ids already match, so this block is skipped.
        if (currentPlatform != PlatformInfo.current.id)
        {
            currentPlatform = PlatformInfo.current.id;

            // Vex3D and both Lego platforms read one table and the two IQ platforms another; any
            // other platform logs an error and quits the application.
            switch (currentPlatform)
            {
                case TPlatformType.Vex3D:
                case TPlatformType.LegoEd30:
                case TPlatformType.LegoV1:
                    ProductInfo.current = ProductInfo.ReadFromResource("Tables/lego");
                    break;

                case TPlatformType.Iqe:
                case TPlatformType.Iqev2:
                    ProductInfo.current = ProductInfo.ReadFromResource("Tables/vex");
                    break;

                default:
                    Debug.LogError("Unknown product type; cannot load menu product data!");
                    Application.Quit();
                    break;
            }

            // The old scroll offsets belong to the previous level list, so the panels start at the
            // top again.
            sidebarScroll = Vector2.zero;
            achievementsScroll = Vector2.zero;
        }

        // Default banner set; Start swaps in the other set on Vex3D and LegoV1 before the banner
        // styles are built.
        optionBanners = vexOptionBannars;

        // A category containing CAMP goes only to the camp list, one containing UTILITY but not
        // CAMP goes to both lists, and any other goes only to curriculum; for example "CAMP
        // 2/Maze" is camp only and "UTILITY/Sandbox" appears in both.
        foreach (LevelInfo level in ProductInfo.current.levels)
        {
            string category = GetLevelCategory(level);

            if (!category.Contains("CAMP"))
            {
                curriculumLevels.Add(level);
                if (!curriculumSectionNames.Contains(category)) curriculumSectionNames.Add(category);
            }

            if (category.Contains("CAMP") || category.Contains("UTILITY"))
            {
                campLevels.Add(level);
                if (!campSectionNames.Contains(category)) campSectionNames.Add(category);
            }
        }

        // The mode saved by the camp toggle is restored.
        isCampMode = CheckPlayerPrefMode();
        // Must come after the lists are filled, because entering a mode with no stored last level
        // selects that mode's first level.
        SetMenuMode(isCampMode);

        // The hint label for the mode toggle is drawn toggleTipOffsetY pixels below the toggle.
        toggleTipRect = toggleRect;
        toggleTipRect.y = toggleTipRect.y + toggleTipOffsetY;
    }

    /// <summary>
    /// Calls Update once before the first frame, so the platform check and version request start at
    /// once, then swaps in the alternate button styles on Vex3D and LegoV1. InitializeStyles comes
    /// last because it reads optionBanners, which this swap may replace.
    /// </summary>
    void Start()
    {
        Update();
        if (currentPlatform == TPlatformType.Vex3D || currentPlatform == TPlatformType.LegoV1)
        {
            loginButtonStyle = loginButtonStyleRed;
            logoutButtonStyle = logoutButtonStyleRed;
            robotsButtonStyle = robotsButtonStyleRed;
            badgesButtonStyle = badgesButtonStyleRed;
            optionsButtonStyle = optionsButtonStyleRed;
            robotButtonStyle = robotButtonStyleRed;
            startButtonStyle = startButtonStyleRed;
            qualityButtonStyle = qualityButtonStyleRed;
            optionBanners = e3OptionBannars;
        }

        InitializeStyles();
    }

    /// <summary>
    /// Builds the camp skin styles used by the mode toggle, the hint text and the level rows, then
    /// one banner style per option banner texture, in array order.
    /// </summary>
    void InitializeStyles()
    {
        tipiStyle = new GUIStyle(campSkin.GetStyle("tipi"));
        bookStyle = new GUIStyle(campSkin.GetStyle("book"));
        grayCenterText = new GUIStyle(campSkin.GetStyle("GrayCenterText"));
        tableText = new GUIStyle(campSkin.GetStyle("TableText"));
        tableTextSelect = new GUIStyle(campSkin.GetStyle("TableTextSelect"));

        foreach (Texture2D T in optionBanners)
        {
            GUIStyle gs = new GUIStyle(campSkin.GetStyle("SectionTitleSprite"));
            gs.normal.background = T;
            optionBannerStyles.Add(new GUIStyle(gs));
        }
    }

    /// <summary>
    /// Each frame it checks for a platform change and, once per Awake, asks an online CS2N session
    /// for the available versions.
    /// </summary>
    void Update()
    {
        if (currentPlatform != PlatformInfo.current.id)
        {
            currentPlatform = PlatformInfo.current.id;

            switch (currentPlatform)
            {
                case TPlatformType.Vex3D:
                case TPlatformType.LegoEd30:
                case TPlatformType.LegoV1:
                    ProductInfo.current = ProductInfo.ReadFromResource("Tables/lego");
                    break;

                case TPlatformType.Iqe:
                case TPlatformType.Iqev2:
                    ProductInfo.current = ProductInfo.ReadFromResource("Tables/vex");
                    break;

                default:
                    Debug.LogError("Unknown product type; cannot load menu product data!");
                    Application.Quit();
                    break;
            }

            sidebarScroll = Vector2.zero;
            achievementsScroll = Vector2.zero;

            // The level lists were built in Awake from the previous platform's table.
            curriculumLevels.Clear(); curriculumSectionNames.Clear(); campLevels.Clear(); campSectionNames.Clear();
            // The stored last levels belong to the old table, so both modes start over at their
            // first level.
            campLastLevel = curriculumLastLevel = null;
            // Entering Awake again fills the lists from the new table and applies the saved mode;
            // because currentPlatform now matches, its reload block is skipped.
            Awake();
        }

        // Only an online CS2N session starts the check; the flag is set before the request, so
        // later frames do not send another while the reply is pending.
        if (Session.current as CS2N != null && !bVersionCheckAlreadyRun && Session.current.IsOnline())
        {
            //turn off the version check (so it doesnt continously run)
            bVersionCheckAlreadyRun = true;
            //List the versions
            ((CS2N)Session.current).ListVersions(delegate (CS2N.Download [] downloads)
            {
                //set the version
                updateVersion = downloads[0].version.ToString();

                // The reply is read from downloads[0], so it needs at least one entry; CompareTo
                // above zero means that release is newer than ProductInfo.current.version, and
                // only then is a download URL requested.
                Debug.Log("Current version: " + updateVersion);

                //compare the versions
                if (downloads[0].version.CompareTo(ProductInfo.current.version) > 0)
                {
                    //The remote version is newer, enable the update button and get a download URL

                    ((CS2N)Session.current).GetDownloadUrl(downloads[0], delegate (string url)
                    {
                        // The URL is stored before the flag is raised, so once OnGUI draws the
                        // Download button it has a link to open.
                        downloadURL = url;
                        showUpdateButton = true;
                    });
                }
            });
        }
    }

    //Returns true when working offline or in a guest session
    static bool isAnonymous()
    {
        return !Session.current.IsOnline() || Session.current as GuestSession != null;
    }

    /// <summary>
    /// Window body for the admin popup, drawn through GUILayout.Window from OnGUI; which of its two
    /// states appears depends on whether adminMessage is empty.
    /// </summary>
    void adminPasswordPopup(int windowId)
    {
        GUILayout.Space(10f);
        if (string.IsNullOrEmpty(adminMessage))
        {
            password = GUILayout.PasswordField(password, '*', GUILayout.ExpandWidth(false), GUILayout.Width(200f));
            if (GUILayout.Button("OK"))
            {
                // On a match all local users are removed; in both branches the typed text is
                // cleared and a message is set, which switches the window to its result state.
                if (password == ADMIN_PASSWORD)
                {
                    LocalSession.ClearUsers();
                    password = "";
                    adminMessage = "All users have been deleted";
                }
                else
                {
                    password = "";
                    adminMessage = "Incorrect password";
                }
            }
        }
        else
        {
            GUILayout.Label(adminMessage);
            if (GUILayout.Button("OK"))
            {
                // Closing the popup also ends lockGUI, so the rest of the menu is enabled again on
                // the next pass.
                enablePassPopup = false;
            }
        }
    }

    /// <summary>
    /// Unity calls this several times per frame for layout, input and repaint, so the same controls
    /// must be issued in each pass. tooltip collects an achievement description during the pass and
    /// is drawn last, over everything else.
    /// </summary>
    void OnGUI()
    {
        string tooltip = null;
        GUI.skin = skin;

        if (enablePassPopup)
        {
            // A fresh control id serves as the window id; the window is brought to front and
            // focused on every pass so it stays above the menu.
            var id = GUIUtility.GetControlID(FocusType.Passive);
            GUILayout.Window(id, new Rect(290.0f, 250f, 220f, 100f), adminPasswordPopup, "Enter admin password");
            GUI.BringWindowToFront(id);
            GUI.FocusWindow(id);
        }

        // While the login window or admin popup is open, every control drawn after this point is
        // disabled; the robot warning disables them as well.
        bool lockGUI = loginGUI.isWindowOpen() || enablePassPopup;

        GUI.enabled = !lockGUI;

        if (showRobotWarning)
            GUI.enabled = false;
        // Mode Toggle Button Interaction. 
        if (currentPlatform != TPlatformType.Iqev2)
        {
            // Only Iqev2 offers camp mode; elsewhere the mode is forced to curriculum, and if
            // Awake restored camp mode from PlayerPrefs this switches it back on the first pass.
            isCampMode = false;
            if (hasModeChanged != isCampMode)
            {
                SetMenuMode(isCampMode);
            }
        }
        else
        {
            // The toggle's tooltip text CampTip is checked at the end of OnGUI to show the switch
            // hint.
            isCampMode = GUI.Toggle(toggleRect, isCampMode, new GUIContent("", "CampTip"), isCampMode ? bookStyle : tipiStyle);
            if (hasModeChanged != isCampMode)
            {
                SetMenuMode(isCampMode);
            }
        }
            

        //Background
        GUILayout.BeginArea(new Rect(0, 0, 800, 600), backgroundStyle);
        {
            GUILayout.BeginHorizontal(GUILayout.Height(51f));
            {
                GUILayout.BeginHorizontal(GUILayout.Width(200f));
                {
                    // Anonymous users see the login style and others the logout style; the same
                    // doLogin call serves both.
                    GUIStyle style = isAnonymous() ? loginButtonStyle : logoutButtonStyle;

                    if (GUILayout.Button(GUIContent.none, style))
                    {
                        loginGUI.doLogin();
                    }

                    // A toggle returns false when its selected state is clicked, so a tab cannot
                    // be closed by clicking it again; choosing a level in the side panel leaves
                    // the tab instead.
                    if (GUILayout.Toggle(selected_tab == OPTIONS_TAB, GUIContent.none, optionsButtonStyle))
                        selected_tab = OPTIONS_TAB;

                    // The badges tab button is drawn only when CS2N.showBadges is set.
                    if (CS2N.showBadges && GUILayout.Toggle(selected_tab == BADGES_TAB, GUIContent.none, badgesButtonStyle))
                        selected_tab = BADGES_TAB;

                    if (GUILayout.Toggle(selected_tab == ROBOTS_TAB, GUIContent.none, robotsButtonStyle))
                        selected_tab = ROBOTS_TAB;
                }
                GUILayout.EndHorizontal();

                GUILayout.Space(horzPad);
            }
            GUILayout.EndHorizontal();

            // The 3D robot preview is active only on the robots tab, and it stops updating while
            // the GUI is locked.
            robotPreview.gameObject.SetActive(selected_tab == ROBOTS_TAB);

            robotPreview.enabled = GUI.enabled;  //turn on/off the get forecamera update

            // Swaps the object's GUITexture background between the robot and default images.
            if (selected_tab == ROBOTS_TAB)
            {
                this.guiTexture.texture = robotBackground;
            }
            else
            {
                this.guiTexture.texture = defaultBackground;
            }

            // Each section is a toggle button, and only the selected one expands below itself into
            // its list of levels; sectionStyles needs an entry for every section position.
            GUILayout.BeginArea(sectionsPanelRect);
            {
                GUILayout.BeginArea(scrollRect);
                {
                    GUILayout.BeginVertical();
                    {
                        int secButtonIdx = 0;

                        //loop throug current section names Example:(Curri or Camp)
                        foreach (string section in currentSectionNames)
                        {
                            if (GUILayout.Toggle(currentSectionIndex == secButtonIdx, GUIContent.none, sectionStyles[secButtonIdx]))
                            {
                                // Moving to another section resets the level list's scroll and
                                // selects the first level in that section's category.
                                if (currentSectionIndex != secButtonIdx)
                                {
                                    challengeScroll = Vector2.zero;

                                    if (LevelInfo.current != ProductInfo.current.levels.Where(l => GetLevelCategory(l) == section))
                                    {
                                        LevelInfo.current = ProductInfo.current
                                                                .levels
                                                                .Where(l => GetLevelCategory(l) == section)
                                                                .FirstOrDefault();
                                    }
                                }

                                // Each section starts with its normal tab style; the style is
                                // swapped for the last-tab style on the section's final level.
                                currentSectionIndex = secButtonIdx;
                                currentTab = tabStyles[currentSectionIndex];

                                GUILayout.BeginVertical();
                                {
                                    challengeScroll = GUILayout.BeginScrollView(challengeScroll, false, false);
                                    {
                                        foreach (LevelInfo level in ProductInfo.current
                                                    .levels
                                                    .Where(l => GetLevelCategory(l) == section))
                                        {
                                            bool selected = LevelInfo.current == level;

                                            GUILayout.BeginHorizontal();
                                            {
                                                // Only the section's final level gets the last-tab
                                                // marker; with levels A, B and C, only C is drawn
                                                // with tabLastStyle.
                                                if (level == ProductInfo.current
                                                        .levels
                                                        .Where(l => GetLevelCategory(l) == section).Last())
                                                {
                                                    currentTab = tabLastStyle[currentSectionIndex];
                                                }

                                                GUILayout.Label(GUIContent.none, currentTab);

                                                // The toggle returns true for the current level on
                                                // every pass, so !selected limits the change to a
                                                // click on a different level; changing selected_tab
                                                // leaves any open tab and shows that level's
                                                // details.
                                                if (GUILayout.Toggle(level == LevelInfo.current, new GUIContent(GetLevelName(level)), LevelInfo.current == level ? tableTextSelect : tableText) && !selected)
                                                {
                                                    LevelInfo.current = level;
                                                    selected_tab = "";
                                                }
                                            }
                                            GUILayout.EndHorizontal();
                                        }

                                        GUILayout.Space(10);
                                    }

                                    GUILayout.EndScrollView();
                                }

                                GUILayout.EndVertical();

                                GUILayout.FlexibleSpace();
                            }

                            secButtonIdx++;
                        }
                    }
                    GUILayout.EndVertical();

                }
                GUILayout.EndArea();
            }
            GUILayout.EndArea();


            // Option tabs show a fixed banner, while the level view shows the title style of the
            // expanded section.
            GUILayout.BeginArea(titleRect);
            {
                switch (selected_tab)
                {
                    case BADGES_TAB:
                        // optionBannerStyles needs at least three entries, in the order badges,
                        // options, robots.
                        GUILayout.Label(GUIContent.none, optionBannerStyles[0]);
                        break;

                    case OPTIONS_TAB:
                        GUILayout.Label(GUIContent.none, optionBannerStyles[1]);
                        break;

                    case ROBOTS_TAB:
                        GUILayout.Label(GUIContent.none, optionBannerStyles[2]);
                        break;

                    default:
                        GUILayout.Label(GUIContent.none, titleStyles[currentSectionIndex]);
                        break;
                }
            }
            GUILayout.EndArea();


            GUILayout.BeginArea(contentRect);
            {
                //content Area
                GUILayout.BeginVertical();
                {
                    switch (selected_tab)
                    {
                        #region Badges Tab

                        case BADGES_TAB:     //Badges
                            {
                                subCat = true;

                                GUILayout.BeginVertical(badgeBackgroundStyle,GUILayout.Height(515f)); // start big background container

                                GUILayout.BeginHorizontal();
                                {
                                    GUILayout.Label("Unlocked Achievements", badgesHeaderStyle);
                                    GUILayout.FlexibleSpace();

                                    // The Button call comes before the spamClicking check, so the
                                    // button is still drawn during the one-second cooldown while
                                    // its clicks are ignored; the coroutine is started by name and
                                    // clears the flag.
                                    if (Session.current as CS2N != null && GUILayout.Button(new GUIContent("Refresh", "ttCS2NRefresh"), refreshCS2NButton) && !spamClicking)
                                    {
                                        spamClicking = true;
                                        ((CS2N)Session.current).Refresh(null);
                                        StartCoroutine("OneSecondClick");
                                    }
                                    
                                    if (GUILayout.Button("Create PDF", reportButtonStyle))
                                    {
                                        GetComponent<PDFGeneration>().GeneratePDF();
                                    }
                                }
                                GUILayout.EndHorizontal();

                                GUILayout.Box(GUIContent.none, whiteDividerStyle, GUILayout.Height(1.0f), GUILayout.ExpandWidth(true));

                                badgesScroll = GUILayout.BeginScrollView(badgesScroll);
                                {
                                    // A CS2N session that is not yet online shows a loading note
                                    // above whatever achievements are already held.
                                    if (Session.current as CS2N != null && !Session.current.IsOnline())
                                    {
                                        GUILayout.Space(10f);
                                        GUILayout.Label("Loading from CS2N...", whiteTextStyle);
                                    }

                                    GUILayout.BeginHorizontal();
                                    {
                                        // Counts passed achievements only and starts a new row
                                        // after every fifth; for example, 12 passed badges are
                                        // laid out as rows of 5, 5 and 2.
                                        int index = 0;
                                        foreach (Achievement achievement in Session.current.GetAchievements())
                                        {
                                            if (achievement.passed)
                                            {
                                                GUILayout.Label(new GUIContent(achievement.name, achievement.icon.GetImage(), achievement.slug), badgesStyle, GUILayout.Width(100f));
                                                ++index;

                                                if (index % 5 == 0)
                                                {
                                                    GUILayout.EndHorizontal();
                                                    GUILayout.BeginHorizontal();
                                                }

                                                // Each badge's tooltip is its slug; when the hovered
                                                // slug matches, its description is kept for the
                                                // tooltip drawn at the end of OnGUI.
                                                if (GUI.tooltip == achievement.slug)
                                                    tooltip = achievement.description;
                                            }
                                        }
                                    }
                                    GUILayout.EndHorizontal();
                                }
                                GUILayout.EndScrollView();

                                GUILayout.EndVertical();

                            }
                            break;
                        #endregion Badges tab

                        #region Options tab
                        case OPTIONS_TAB:    //Options
                            {
                                subCat = true;

                                // An empty area drawn only to paint the white options background
                                // behind the controls.
                                GUILayout.BeginArea(optionsBackgroundRect, whiteBackgroundStyle);
                                GUILayout.EndArea();

                                GUILayout.BeginVertical();
                                {
                                    GUILayout.Space(10f);

                                    // These toggles write straight into Options.enableSound and
                                    // loginGUI.enableLoginPrompt on every pass.
                                    Options.enableSound = GUILayout.Toggle(Options.enableSound, "Enable Sound", toggleButtonStyle);

                                    loginGUI.enableLoginPrompt = GUILayout.Toggle(loginGUI.enableLoginPrompt, "Prompt User to Login",	toggleButtonStyle);

                                    GUILayout.Label(new GUIContent("Graphics Quality:", "Graphics Quality:"), qualityLabelStyle);

                                    // Quality names come from QualitySettings, and
                                    // Options.graphicsQualityLevel is used as an index into them,
                                    // so it must be within the configured quality levels.
                                    var qualityLevelNames = System.Array.ConvertAll(QualitySettings.names, s => new GUIContent(s));
                                    var qualityRect = GUILayoutUtility.GetRect(qualityLevelNames[Options.graphicsQualityLevel], qualityButtonStyle);

                                    // ComboBox returns the chosen index, which becomes the new
                                    // quality level.
                                    Options.graphicsQualityLevel = GUI2.ComboBox(qualityRect, Options.graphicsQualityLevel, qualityLevelNames[Options.graphicsQualityLevel],
                                                                            qualityLevelNames, qualityButtonStyle, qualityBoxStyle, qualityListStyle);

                                    if (GUILayout.Button("Clear Users", clearDataButtonStyle))
                                    {
                                        adminMessage = "";
                                        // Opens the popup in its password-entry state by clearing
                                        // any earlier result message.
                                        enablePassPopup = true;
                                    }

                                    GUILayout.Space(50f);
                                }
                                GUILayout.EndVertical();

                                GUILayout.BeginVertical(bottomContentStyle);
                                {
                                    GUILayout.Label("Enable Sound:", optionsTextStyleBold);

                                    GUILayout.Label("Toggles sound effects on or off in the game.", optionsTextStyle);

                                    GUILayout.Space(7);

                                    GUILayout.Label("Prompt User to Login:", optionsTextStyleBold);

                                    GUILayout.Label("Controls if you are prompted to log in when the Curriculum Companion opens.", optionsTextStyle);

                                    GUILayout.Space(7);

                                    GUILayout.Label("Graphics Quality:", optionsTextStyleBold);

                                    GUILayout.Label("Controls the visual quality (and performance requirements) of the virtual world.", optionsTextStyle);

                                    GUILayout.Label("- LOW (FASTER) - Reduces the visual quality of the virtual world. Better for computers with limited graphics processing power.", optionsTextStyle);

                                    GUILayout.Label("- MEDIUM - Balances the visual quality of the virtual world with graphics processing demands. Default setting. ", optionsTextStyle);

                                    GUILayout.Label("- HIGH (SLOWER) - Improves the visual quality of the virtual world. Better for computers with sufficient graphics processing power.", optionsTextStyle);
                                }
                                GUILayout.EndVertical();
                            }
                            break;

                        #endregion Options tab

                        #region Robot tab

                        case ROBOTS_TAB:
                            subCat = true;

                            GUI.Label(whiteBannerRect, RobotInfo.current.name, whiteBannerStyle);

                            // Stats are rebuilt only when the selected robot's name differs from
                            // the one they were computed for.
                            if (robotStats.info.name != RobotInfo.current.name)
                            {
                                robotStats = new RobotStats(RobotInfo.current);
                            }

                            GUILayout.BeginArea(robotButtonsRect);
                            {
                                RobotInfo robot = RobotInfo.current;

                                // Returns true when a different robot is picked through the ref
                                // argument; the choice is then saved under LastRememberedIQRobot.
                                if (GUILayout2.ListSelectionGrid(ref robot, RobotInfo.List, 1, robotButtonStyle, r => new GUIContent(r.name)))
                                {
                                    RobotInfo.current = robot;
                                    PlayerPrefs.SetString("LastRememberedIQRobot", RobotInfo.current.name);
                                }
                            }
                            GUILayout.EndArea();

                            var sb = new StringBuilder();

                            // Bounds sizes are multiplied by 100 and shown as cm with no decimals,
                            // so a z size of 0.352 reads "Length: 35 cm".
                            sb.Append("Length: " + (robotStats.bounds.size.z * 100).ToString("F0") + " cm\n");
                            sb.Append("Width: " + (robotStats.bounds.size.x * 100).ToString("F0") + " cm\n");

                            // Each wheel's diameter is twice its radius times 100, with one
                            // decimal; a radius of 0.03 gives "6.0 cm diameter".
                            foreach (RobotStats.Wheel w in robotStats.wheels)
                                sb.Append(w.name + ": " + (w.radius * 2.0f * 100.0f).ToString("F1") + " cm diameter\n");

                            GUI.Label(robotStatsRect, "Robot Dimensions:", blackTextStyle3);
                            // The values sit 17 pixels below the heading, in the same rect.
                            GUI.Label(new Rect(robotStatsRect.x, robotStatsRect.y + 17, robotStatsRect.width, robotStatsRect.height), sb.ToString(), blackTextStyle2);

                            GUILayout.BeginArea(startButtonRect);
                            {
                                // This start button stores the level as the last one of the
                                // current mode and loads it without the required-robot check made
                                // in the level view.
                                if (GUILayout.Button(GUIContent.none, startButtonStyle))
                                {
                                    Debug.Log("Start Activity Button");

                                    if (isCampMode)
                                        campLastLevel = LevelInfo.current;
                                    else
                                        curriculumLastLevel = LevelInfo.current;

                                    LevelInfo.current.scene.Load();
                                }
                            }
                            GUILayout.EndArea();

                            break;
                        #endregion Robot tab

                        #region Any Section less Utility

                        default:

                            // The level view reads LevelInfo.current directly, so a level must be
                            // selected whenever no option tab is open.
                            GUI.Label(whiteBannerRect, GetLevelName(LevelInfo.current), whiteBannerStyle);
                            GUI.Label(blackDescriptionRect, LevelInfo.current.description, blackTextStyle);
                            // The preview fills a rect sized by bannerStyle's fixed width and
                            // height, 77 pixels from the top of the content area.
                            Rect r = new Rect(0, 77, bannerStyle.fixedWidth, bannerStyle.fixedHeight);
                            GUI.DrawTexture(r, LevelInfo.current.preview.GetImage());

                            GUILayout.BeginHorizontal(bottomContentStyle, GUILayout.Height(280f));
                            {
                                GUILayout.BeginVertical(GUILayout.Width(248.0f));
                                {
                                    {
                                        GUILayout.BeginArea(achievementRec);
                                        {
                                            // DeRef resolves the level's achievement references;
                                            // null entries are skipped in the loop below.
                                            var achievements = LevelInfo.current.achievements.DeRef();

                                            GUILayout.Label("Achievements", achievementListHeadingStyle);

                                            if (achievements.Any())
                                            {
                                                // Render out achievement names on the left and stars on the right.
                                                achievementsScroll = GUILayout.BeginScrollView(achievementsScroll);
                                                foreach (Achievement achievement in achievements)
                                                {
                                                    if (achievement != null)
                                                    {
                                                        GUILayout.Label(new GUIContent(achievement.name, achievement.slug), achievementListStyle);

                                                        // GetLastRect gives the label's real position only
                                                        // during Repaint, so the star is drawn only then,
                                                        // centred vertically on the row; a 30-pixel row and
                                                        // a 20-pixel star give an offset of 5.
                                                        if (Event.current.type == EventType.Repaint)
                                                        {
                                                            Rect er = GUILayoutUtility.GetLastRect();
                                                            er = new Rect(er.x, er.y + (er.height - starStyle.fixedHeight) / 2f, starStyle.fixedWidth, starStyle.fixedHeight);
                                                            // The star shows its on state when the achievement
                                                            // is passed.
                                                            starStyle.Draw(er, achievement.passed, achievement.passed, false, false);
                                                        }

                                                        if (achievement.slug == GUI.tooltip)
                                                            tooltip = achievement.description;
                                                    }
                                                }
                                                GUILayout.EndScrollView();
                                            }
                                            else
                                            {
                                                GUILayout.Label("No Achievements", blackTextStyle);
                                            }
                                        }
                                        GUILayout.EndArea();

                                        GUIStyle style = blackTitleTextStyle;
                                        string label = "Current Robot: " + RobotInfo.current.name;

                                        // When a level names a required robot and the selected one
                                        // differs, the label turns red and names the required
                                        // robot instead.
                                        if (LevelInfo.current.roboRequired != null)
                                        {
                                            RobotInfo selectedRobot = RobotInfo.List.Lookup(RobotInfo.current.name);

                                            if (selectedRobot.name != LevelInfo.current.roboRequired)
                                            {
                                                style = redTitleStyle;
                                                label = "Please use the " + LevelInfo.current.roboRequired + " for this activity";
                                            }
                                            else
                                            {
                                                style = blackTitleTextStyle;
                                                label = "Current Robot: " + RobotInfo.current.name;
                                            }
                                        }

                                        GUI.Label(robotLabelRect, label, style);

                                    }
                                }
                                GUILayout.EndVertical();

                                GUILayout.BeginArea(verticalLineRect);
                                {
                                    GUILayout.Box(GUIContent.none, blackDividerStyle, GUILayout.Width(1.0f), GUILayout.ExpandHeight(true));
                                }
                                GUILayout.EndArea();

                                GUILayout.BeginVertical();
                                {
                                    // A single starting point is shown as a fixed box; any other
                                    // count, zero included, goes to the drop-down.
                                    if (LevelInfo.current.startpoints.Length == 1)
                                    {
                                        //is the starting point group the only one contained in this current level
                                        GUI.Label(startingPointLabelRect, "This challenge has one starting point:", blackTextStyle);
                                        GUILayout.BeginArea(startingPointRect);      // starting point
                                        {
                                            GUILayout.Box(LevelInfo.currentStartingPoint.desc, fixedDropButtonStyle, GUILayout.Width(80));
                                        }
                                        GUILayout.EndArea();
                                    }
                                    else
                                    {
                                        GUI.Label(startingPointLabelRect, "Choose a starting point:", blackTextStyle);
                                        LevelInfo.StartingPoint sp = LevelInfo.currentStartingPoint;
                                        GUILayout.BeginArea(startingPointRect);      // starting point
                                        {
                                            // ListComboBox returns true when a different starting
                                            // point is chosen through sp, which is then stored as
                                            // the current one.
                                            if (GUI2.ListComboBox(GUILayoutUtility.GetRect(dropDownButtonStyle.fixedWidth, dropDownButtonStyle.fixedHeight), ref sp, LevelInfo.current.startpoints,
                                                                    dropDownButtonStyle, dropDownBoxStyle, dropDownListStyle, so => new GUIContent(so.desc)))
                                            {
                                                LevelInfo.currentStartingPoint = sp;
                                            }
                                        }
                                        GUILayout.EndArea();
                                    }

                                    // ScaleToFit keeps the schematic's aspect ratio inside
                                    // schematicRect.
                                    GUI.DrawTexture(schematicRect, LevelInfo.current.schematic.image.GetImage(), ScaleMode.ScaleToFit);

                                    // The warning is drawn with GUI.enabled forced on, so its
                                    // buttons work while the rest of the menu is disabled;
                                    // afterwards it is turned off again for the remaining
                                    // controls.
                                    if (showRobotWarning)
                                    {
                                        GUI.enabled = true;
                                        GUILayout.BeginArea(robotWarningRect, robotWarningBackgroundStyle);
                                        {
                                            GUILayout.Space(5f);

                                            GUILayout.BeginHorizontal();
                                            {
                                                GUILayout.Space(5f);

                                                string message = "The recommended robot model " + LevelInfo.current.roboRequired + " is not currently selected.";
                                                GUILayout.EndHorizontal();
                                                GUILayout.Label(message, redTitleStyle);

                                                if (GUILayout.Button("Switch to " + LevelInfo.current.roboRequired + " and Start", robotWarningButtonStyle))
                                                {
                                                    // Switching selects the required robot by name
                                                    // before loading the level.
                                                    RobotInfo.current = RobotInfo.List.Lookup(LevelInfo.current.roboRequired);

                                                    LevelInfo.current.scene.Load();
                                                }

                                                // Keeps the current robot, looked up by name for its
                                                // display name, and loads the level.
                                                if (GUILayout.Button("Keep " + RobotInfo.List.Lookup(RobotInfo.current.name).name + " and Start", robotWarningButtonStyle))
                                                {
                                                    LevelInfo.current.scene.Load();
                                                }
                                            }
                                            GUILayout.EndArea();
                                        }
                                        GUI.enabled = false;
                                    }

                                    GUILayout.BeginArea(startButtonRect);        // start button
                                    {
                                        if (GUILayout.Button(GUIContent.none, startButtonStyle))
                                        {
                                            Debug.Log("Start Activity Button");

                                            // Stores the level as the last one of the active mode,
                                            // so returning to the menu reopens it.
                                            if (isCampMode)
                                                campLastLevel = LevelInfo.current;
                                            else
                                                curriculumLastLevel = LevelInfo.current;

                                            // A required robot that differs from the selected one
                                            // opens the warning instead of loading;
                                            // showRobotWarning then disables the menu until a
                                            // warning button loads the level.
                                            if (LevelInfo.current.roboRequired != null && RobotInfo.List.Lookup(RobotInfo.current.name).name != LevelInfo.current.roboRequired)
                                            {
                                                showRobotWarning = true;
                                            }
                                            else
                                            {
                                                LevelInfo.current.scene.Load();
                                            }
                                        }
                                    }
                                    GUILayout.EndArea();
                                }
                                GUILayout.EndVertical();
                            }
                            GUILayout.EndHorizontal();
                            break;
                            #endregion
                    }

                    GUILayout.FlexibleSpace();
                }
                GUILayout.EndArea();
            }
            GUILayout.EndArea();
        }

        // Shown only after the version check found a newer release and its URL arrived.
        if (showUpdateButton)
        {
            GUILayout.BeginArea(updateAreaRect);
            GUILayout.Label("Version " + updateVersion + " is available", updateTextStyle);
            if (GUILayout.Button("Download", updateButtonStyle))
                Application.OpenURL(downloadURL);
            GUILayout.EndArea();
        }

        // Footer with the product name on the left and its version on the right.
        GUILayout.BeginArea(new Rect(148, 571, 649, 30f));
        GUILayout.BeginHorizontal();
        GUILayout.Label(ProductInfo.current.name, marginTextStyle);
        GUILayout.FlexibleSpace();
        GUILayout.Label("v" + ProductInfo.current.version, marginTextStyle);
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        // The tooltip is placed 10 pixels below and right of the mouse and pulled back inside the
        // screen; a mouse x of 700 with a 200-pixel width gives an xMax of 910, which on an
        // 800-pixel screen moves x to 600.
        if (GUI.enabled && tooltip != null)
        {
            Rect tr = new Rect(
                Event.current.mousePosition.x + 10f,
                Event.current.mousePosition.y + 10f,
                tooltipStyle.fixedWidth,
                tooltipStyle.CalcHeight(new GUIContent(tooltip), tooltipStyle.fixedWidth));

            if (tr.xMax > Screen.width)
                tr.x = Screen.width - tr.width;

            if (tr.yMax > Screen.height)
                tr.y = Screen.height - tr.height;

            GUI.Label(tr, tooltip, tooltipStyle);
        }

        // The camp hint is drawn only on Repaint, when GUI.tooltip holds the hovered control's
        // tooltip; the text names the mode the toggle would switch to.
        if (Event.current.type == EventType.Repaint)
        {
            if (GUI.tooltip == "CampTip")
            {
                if (isCampMode)
                {
                    GUI.Label(toggleTipRect, "Switch to curriculm", grayCenterText);
                }
                else
                {
                    GUI.Label(toggleTipRect, "Switch to camp", grayCenterText);
                }
            }
        }
        // Restores GUI.enabled so the next OnGUI pass starts in the enabled state.
        GUI.enabled = true;
    } //End onGUI

    /// <summary>
    /// Coroutine started by name from the Refresh button; it ends the one-second cooldown.
    /// </summary>
    IEnumerator OneSecondClick()
    {
        yield return new WaitForSeconds(1f);
        spamClicking = false;
    }

    /// <summary>
    /// Reads the saved mode, where any positive value means camp; a missing key is written as 0, so
    /// the first run starts in curriculum mode. hasModeChanged is set to match the result.
    /// </summary>
    bool CheckPlayerPrefMode()
    {
        if (PlayerPrefs.HasKey("MenuMode"))
        {
            int mode = PlayerPrefs.GetInt("MenuMode");
            if (mode > 0)
            {
                hasModeChanged = true;
                return true;
            }
            else
            {
                hasModeChanged = false;
                return false;
            }
                
        }
        else
        {
            PlayerPrefs.SetInt("MenuMode", 0);
            hasModeChanged = false;
            return false;
        }
    }

    /// <summary>
    /// Saves the mode, rebuilds the style lists and current level for it, and records it in
    /// hasModeChanged so OnGUI does not apply it again.
    /// </summary>
    void SetMenuMode(bool camp)
    {
        if (camp)
        {
            Debug.Log("Setting to camp mode");
            PlayerPrefs.SetInt("MenuMode", 1);
            CampModeOn();
            hasModeChanged = true;
        }
        else
        {
            Debug.Log("Setting to table mode");
            PlayerPrefs.SetInt("MenuMode", 0);
            CurriculumModeOn();
            hasModeChanged = false;
        }
    }

    /// <summary>
    /// Restores the last camp level started, or else the first camp level, which needs campLevels
    /// to be non-empty.
    /// </summary>
    void CampModeOn()
    {
        LevelInfo.current = null;
        if (campLastLevel != null)
        {
            LevelInfo.current = campLastLevel;
        } 
        else
        {
            challengeScroll = Vector2.zero;
            LevelInfo.current = campLevels[0];
        }
        
        titleStyles.Clear();
        sectionStyles.Clear();
        tabStyles.Clear();
        tabLastStyle.Clear();

        int count = 0;

        // count tracks the position in campTitles even for skipped titles, so the parallel camp
        // texture arrays stay aligned; on LegoV1 and Vex3D the first three titles are skipped.
        foreach (Texture2D T in campTitles)
        {
            if (count <= 2)
            {
                if (currentPlatform == TPlatformType.LegoV1 || currentPlatform == TPlatformType.Vex3D)
                {
                    count += 1;
                    continue;
                }
            }
            // Add section background.
            GUIStyle gs = new GUIStyle(campSkin.GetStyle("SectionTitleSprite"));
            gs.normal.background = T;
            titleStyles.Add(new GUIStyle(gs));

            // If we are at the end of the array, add Curriculum versions!
            if (campTitles.Last() == T)
            {
                // The extra title uses the last curriculum title, and the same pattern follows for
                // the section, tab and last-tab lists, so each ends one entry longer than the camp
                // titles used.
                gs.normal.background = curriculumTitles.Last();
                titleStyles.Add(new GUIStyle(gs));
            }

            gs = new GUIStyle(campSkin.GetStyle("SectionButton"));
            gs.normal.background = campSectionNormal[count];
            gs.hover.background = campSectionHover[count];
            gs.onNormal.background = campSectionHover[count];
            sectionStyles.Add(new GUIStyle(gs));

            if (campTitles.Last() == T)
            {
                
                gs.normal.background = curriculumSectionNormal.Last();
                gs.hover.background = curriculumSectionHover.Last();
                gs.onNormal.background = curriculumSectionHover.Last();
                sectionStyles.Add(new GUIStyle(gs));
                
            }

            gs = new GUIStyle(campSkin.GetStyle("Tab"));
            gs.normal.background = campTabs[count];
            tabStyles.Add(new GUIStyle(gs));

            if (campTitles.Last() == T)
            {
                
                gs.normal.background = curriculumTabs.Last();
                tabStyles.Add(new GUIStyle(gs));
                
            }

            gs = new GUIStyle(campSkin.GetStyle("TabLast"));
            gs.normal.background = campTabLasts[count];
            tabLastStyle.Add(new GUIStyle(gs));

            if (campTitles.Last() == T)
            {
                gs.normal.background = curriculumTabLasts.Last();
                tabLastStyle.Add(new GUIStyle(gs));
            }


            // The current lists are set inside the loop, so they switch to camp only if campTitles
            // has at least one entry.
            currentLevels = campLevels;
            currentSectionNames = campSectionNames;

            count += 1;
        }

        // FindIndex gives -1 when the current level's category is not among the section names.
        currentSectionIndex = currentSectionNames.FindIndex(s => s == GetLevelCategory(LevelInfo.current));
    }

    /// <summary>
    /// Works like CampModeOn but reads the curriculum arrays and adds no extra trailing entry; with
    /// no stored last level it needs curriculumLevels to be non-empty.
    /// </summary>
    void CurriculumModeOn()
    {
        LevelInfo.current = null;
        if (curriculumLastLevel != null)
        {
            LevelInfo.current = curriculumLastLevel;
        }
        else
        {
            challengeScroll = Vector2.zero;
            LevelInfo.current = curriculumLevels[0];
        }

        titleStyles.Clear();
        sectionStyles.Clear();
        tabStyles.Clear();
        tabLastStyle.Clear();

        int count = 0;

        foreach (Texture2D T in curriculumTitles)
        {
            // On LegoV1 and Vex3D the fifth curriculum title (index 4) and its section, tab and
            // last-tab textures are left out; count still advances, so later textures stay
            // aligned.
            if (count == 4)
            {
            if (currentPlatform == TPlatformType.LegoV1 || currentPlatform == TPlatformType.Vex3D)
                {
                    count += 1;
                    continue;
                }
            }
            GUIStyle gs = new GUIStyle(campSkin.GetStyle("SectionTitleSprite"));
            gs.normal.background = T;
            titleStyles.Add(new GUIStyle(gs));

            gs = new GUIStyle(campSkin.GetStyle("SectionButton"));
            gs.normal.background = curriculumSectionNormal[count];
            gs.hover.background = curriculumSectionHover[count];
            gs.onNormal.background = curriculumSectionHover[count];
            sectionStyles.Add(new GUIStyle(gs));

            gs = new GUIStyle(campSkin.GetStyle("Tab"));
            gs.normal.background = curriculumTabs[count];
            tabStyles.Add(new GUIStyle(gs));

            gs = new GUIStyle(campSkin.GetStyle("TabLast"));
            gs.normal.background = curriculumTabLasts[count];
            tabLastStyle.Add(new GUIStyle(gs));

            currentLevels = curriculumLevels;
            currentSectionNames = curriculumSectionNames;

            count += 1;
        }
        // Computed after the styles are built, from the category of the level restored or chosen
        // above.
        currentSectionIndex = currentSectionNames.FindIndex(s => s == GetLevelCategory(LevelInfo.current));
    }
}
