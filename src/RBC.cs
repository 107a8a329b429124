/*
 * Reads the process's command-line arguments once, on the first frame the session reports online,
 * and uses them to pick a platform, a robot, a level and a starting point. A single pass over the
 * arguments matches each word, ignoring case, against a fixed table of words and records tag
 * strings. Later words overwrite earlier words of the same kind, and unknown words are ignored.
 * The tags are then resolved in a fixed order: platform, then robot, then the product table chosen
 * from the current platform, and last the level, whose start point is set before its scene is
 * loaded. Each step writes to static "current" holders on other classes, and later steps read what
 * earlier steps set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The component runs its check from Update, so it must be enabled on an active object in a scene.
/// All of its parsing state is local to parseRBCData except the three static fields.
/// </summary>
public class RBC : MonoBehaviour
{
    /// <summary>
    /// Collects every argument, each prefixed by a space, so after a run it reads " arg0 arg1 ...".
    /// Unrecognised words are included. Because the field is static, it keeps its text across scene
    /// loads.
    /// </summary>
    public static string inputStringforDebugging = string.Empty;
    /// <summary>
    /// Set first to the loaded product's name, or to null if no product is loaded. If both level
    /// tags were given, it is then replaced by the combined "product/level" key, so it shows the
    /// last level lookup that was attempted.
    /// </summary>
    public static string inputStringforDebugging2 = string.Empty;

    /// <summary>
    /// This flag is static rather than per instance, so the parse happens once even if several RBC
    /// components exist or a new one appears after a scene load. Without it, an instance in the
    /// scene that the parse loads would parse the same arguments again and could load the level
    /// again.
    /// </summary>
    static bool bHasRBCAlreadyRun = false;
    /// <summary>
    /// Polls every frame instead of parsing in Start, so the parse waits until
    /// Session.current.IsOnline() first returns true. Before that nothing is read or changed.
    /// </summary>
    void Update()
    {
        // The flag is tested first, so after the first run the && short-circuits and the session
        // is no longer queried each frame.
        if (!bHasRBCAlreadyRun && Session.current.IsOnline())
        {

            parseRBCData();
            // The flag is set only after parseRBCData returns. If the parse throws, the exception
            // leaves Update with the flag still false, and the whole parse is tried again on the
            // next frame.
            bHasRBCAlreadyRun = true;
        }
    }

    /// <summary>
    /// Works in two phases. The loop only records tags into locals, and nothing global changes
    /// until it ends. The resolution phase then applies them in order, because the product table
    /// depends on the current platform and the level lookup depends on that product table.
    /// </summary>
    private void parseRBCData()
    {
        // A null tag means no matching word was given, and every later check tests for null to
        // decide whether to act.
        string platformCommandLineTag = null;  //example:  vexiq
        string robotCommandLineTag = null;     //vexiqclawbotline
        // Always assigned together with levelCommandLineTag, so after the loop the two are either
        // both null or both set from the same word.
        string levelProductCommandLineTag = null;  //i.e. movement or sensing
        string levelCommandLineTag = null;
        // Only the sp1 to sp9 words assign it, giving values 0 to 8. It stays -1 otherwise, which
        // skips start-point selection later.
        int startingPointIndex = -1; // 0, 1, 2, etc.  Not given has -1

        // The first element is normally the executable's path, which matches no case and falls
        // through to default.
        string[] commandLineArgs = Environment.GetCommandLineArgs();

        // We do four things when we start the game:
        // 1. Only load the platform the user wanted:  executablefilename.exe argument,  i.e. EV3Academy.exe ev3
        // 2. Pick the robot.
        // 3. Jump to levels.  If the level cannot be found, we stay where we are.
        // 4. Jump to starting points within levels.


        foreach (string thisCommand in commandLineArgs)
        {
            // Appended before matching, so the debug string records every argument whether or not
            // it was recognised.
            inputStringforDebugging = inputStringforDebugging + " " + thisCommand;

            // Lowercasing makes matching case-insensitive: "EV3", "-Ev3" and "ev3" all select the
            // same platform. Every case label is therefore written in lower case.
            switch (thisCommand.ToLower())
            {
                // Four spellings, each with or without a leading dash, all set the same platform
                // tag. If several platform words are given, the last one wins.
                case "-vex":
                case "vex":
                case "-vexiq":
                case "vexiq":
                    platformCommandLineTag = "VEXIQ";
                    break;

                // As with the other platform words, this only records the tag. Whether it takes
                // effect depends on the BinderData check after the loop.
                case "-nxt":
                case "nxt":
                    platformCommandLineTag = "NXT";
                    break;

                case "-ev3":
                case "ev3":
                    platformCommandLineTag = "EV3";
                    break;

                // Robot words map to the display name that is later passed to
                // RobotInfo.List.Lookup. The last robot word wins, and a robot word is not checked
                // against the chosen platform.
                case "vexiqclawbot":
                    robotCommandLineTag = "Clawbot IQ";
                    break;

                case "vexiqclawbotarm":
                    robotCommandLineTag = "Clawbot IQ - Arm Up";
                    break;

                case "vexiqclawbotline":
                    robotCommandLineTag = "Clawbot IQ - Line Tracking";
                    break;

                // The name built here follows a different word order from the three robot names
                // above. Each string is passed to the lookup exactly as written.
                case "vexiqclawbotobstacle":
                    robotCommandLineTag = "VEX IQ Clawbot - Obstacle Detection";
                    break;

                case "mammalbot":
                    robotCommandLineTag = "Mammal Bot";
                    break;

                case "buggybot":
                    robotCommandLineTag = "Buggy Bot";
                    break;

                case "anemobot":
                    robotCommandLineTag = "AnemoBot";
                    break;



                // This maps to the same name that the fallback after the loop uses for the first
                // platform group. Passing this word therefore gives the same robot that the
                // fallback picks when no robot word is given on that platform.
                case "ev3bot":
                    robotCommandLineTag = "EV3";
                    break;

                case "ev3botarmtouch":
                    robotCommandLineTag = "EV3 - Arm Touch";
                    break;

                case "ev3botcolorfront":
                    robotCommandLineTag = "EV3 - Color Front";
                    break;

                case "ev3dualcolor":
                    robotCommandLineTag = "EV3 - Dual Color";
                    break;


                // Each level word sets a product section and a level title as a pair, and the two
                // are joined later as "section/title" to form the lookup key. For example,
                // "iqfirstprogram" gives "MOVEMENT/First Program". Only the last level word given
                // takes effect.
                case "iqfirstprogram":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "First Program";
                    break;

                case "iqmovingforward":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Moving Forward";
                    break;

                // The key built from this word is "MOVEMENT/50 cm Challenge". Only the title text
                // matters to the lookup, not the argument's wording.
                case "iq50cm":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "50 cm Challenge";
                    break;

                case "iqtryitmovement":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Try It: Moving Forward";
                    break;

                case "iqarmcontrol":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Arm Control";
                    break;

                case "iqgrippercontrol":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Gripper Control Challenge";
                    break;

                case "iqcargotransport":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Cargo Transport Challenge";
                    break;

                case "iqsensabot":
                    levelProductCommandLineTag = "MOVEMENT"; 
                    levelCommandLineTag = "Sensabot Challenge";
                    break;

                case "iqturning":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Turning";
                    break;

                case "iqtryitturning":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Try It: Turning";
                    break;

                case "iq90degree":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "90 Degree Turn Challenge";
                    break;

                // The argument ends in 1, but the title it selects carries "2.0". The key is built
                // from the title string alone.
                case "iqorchard1":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Orchard Challenge 2.0";
                    break;

                case "iqrobomatchchallenge":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Robomatch Challenge";
                    break;

                // The section changes here, so the same title text can exist under two sections
                // without clashing. For example, "SENSING/Vacuum" and "CAMP4/Vacuum" are different
                // keys.
                case "iqmoveuntiltouch":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Move Until Touch";
                    break;

                case "iqtryittouchset":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Try It: Forward Until Touch";
                    break;

                case "iqvacuum":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Vacuum";
                    break;

                case "iqarmposition":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Arm Position Challenge";
                    break;

                case "iqtouchsensorchallenge":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Touch Sensor Challenge";
                    break;

                case "iqforwarduntilnear":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Forward Until Near";
                    break;

                case "iqthresholdvalue":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Threshold Value";
                    break;

                case "iqtryitsonarset":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Try It: Forward Until Near";
                    break;

                case "iqmoveuntilfar":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Move Until Far";
                    break;

                case "iqmaze":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Maze Challenge";
                    break;

                case "iqturnforanglepart1":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Turn For Angle Part 1";
                    break;

                case "iqturnforanglepart2":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Turn For Angle Part 2";
                    break;

                case "iqturnright":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Turn Right";
                    break;

                // The title here writes "for" in lower case, while the matching word at 584 writes
                // "For". Each string goes to the lookup exactly as written.
                case "iqtryitgyroset":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Try It: Turn for Angle";
                    break;

                case "iqgyrosensorchallenge":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Gyro Lap";
                    break;

                case "iqmower":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Mower Challenge";
                    break;

                // The word says "color" but the title is "Forward Until Red". A maintainer
                // renaming a level must update the title string here, not the case word.
                case "iqmoveuntilcolor":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Forward Until Red";
                    break;

                case "iqtryitcolorset":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Try It: Forward Until Color";
                    break;

                case "iqstopandgo":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Stop And Go";
                    break;

                case "iqtrafficlights":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Traffic Lights Challenge";
                    break;

                case "iqforwardtostopline":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Forward To Stop Line";
                    break;

                case "iqmoveloop":
                    levelProductCommandLineTag = "PROGRAM FLOW";//Product
                    levelCommandLineTag = "Move Loop";          //level
                    break;

                case "iqsquaredance":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Square Dance";
                    break;

                case "iqmoveloopcount":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Move Loop Count";
                    break;

                case "iqtryitloopsset":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Try It: Loops";
                    break;

                case "iqsquaredance2":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Square Dance 2";
                    break;

                // This argument selects the level titled "Move Loop Proximity". The argument and
                // title only loosely match.
                case "iqloopswithsensorcontrol":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Move Loop Proximity";
                    break;

                case "iqsquaredance3":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Square Dance 3";
                    break;

                case "iqcontainerhandling":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Container Handling";
                    break;

                // "iqmoveifclear" resolves to "Move If Blocked", while "ev3moveifclear" at 660
                // resolves to "Move If Clear". The two similar words open differently titled
                // levels.
                case "iqmoveifclear":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Move If Blocked";
                    break;

                case "iqcolorsensorcomparison":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Color Sensor Comparison";
                    break;

                // "iqmazerunner" gives "PROGRAM FLOW/Looped Decisions", and "iqmazerunner2" below
                // gives "PROGRAM FLOW/Tiled Maze". The titles share nothing with the argument
                // words.
                case "iqmazerunner":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Looped Decisions";
                    break;

                case "iqtryitswitchset":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Try It: If/Else";
                    break;

                case "iqmazerunner2":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Tiled Maze";
                    break;

                case "iqstrawberryplantchallenge":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Strawberry Plant Challenge";
                    break;

                case "iqobstacleattempts":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Obstacle Detection";
                    break;

                // This label is matched letter for letter after lowercasing. Only this exact
                // spelling of the argument selects the level.
                case "iqobsticaldetection":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Obstacle Detection Until Black";
                    break;

                case "iqorchard2":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Obstacle Orchard Challenge 2.0";
                    break;

                case "iqlinetracking":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Line Tracking";
                    break;

                case "iqtryitlineset":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Try It: Line Tracking";
                    break;

                case "iqlinetrackforrotations":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Line Track for Rotations";
                    break;

                case "iqlinetrackingchallenge":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Line Tracking Challenge";
                    break;

                // A separate section, so the key for this word is "SEARCH AND RESCUE/Try It:
                // Search and Rescue".
                case "iqtryitsearchandrescue":
                    levelProductCommandLineTag = "SEARCH AND RESCUE";
                    levelCommandLineTag = "Try It: Search and Rescue";
                    break;

                case "iqsearchandrescue":
                    levelProductCommandLineTag = "SEARCH AND RESCUE";
                    levelCommandLineTag = "Search and Rescue";
                    break;

                // From here to the next comment, each word sets the section to "REMOTE CONTROL".
                // Those keys are looked up in the same product table as every other section.
                case "iqdrivingcontrol":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Driving Control";
                    break;

                case "iqtryitdirectset":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Try It: Direct Control";
                    break;

                case "iqremotearmcontrol":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Remote Arm Control";
                    break;

                case "iqclawcontrol":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Claw Control";
                    break;

                case "iqwaitforbutton":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Wait For Button Press";
                    break;

                case "iqcubedisposalchallenge":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Cube Disposal Challenge";
                    break;

                case "iqdrivingassistance":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Driving Assistance";
                    break;

                case "iqtryitassistanceset":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Try It: Operator Assistance";
                    break;

                case "iqbackwardsdrivingassistance":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Backwards Assistance";
                    break;

                case "iqfullbuttoncontrol":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Full Button Control";
                    break;

                case "iqautopickup":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Automatic Pickup";
                    break;

                case "iqadvancedautopickup":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Adv. Automatic Pickup";
                    break;

                case "iqcubedisposalchallenge2":
                    levelProductCommandLineTag = "REMOTE CONTROL";
                    levelCommandLineTag = "Cube Disposal Challenge 2";
                    break;

                //EV3////////////////////////////////////////////////////////////////////////////////

                case "ev3firstprogram":
                    // Several words in this group produce keys identical to earlier ones; for
                    // example, "ev3firstprogram" and "iqfirstprogram" both give "MOVEMENT/First
                    // Program". The level that opens depends on which product table the platform
                    // selects after the loop, not on the argument's prefix.
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "First Program";
                    break;

                case "ev3movingforward":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Moving Forward";
                    break;

                case "ev385cmchallenge":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "85 cm Challenge";
                    break;

                case "ev3tryitmovementset":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Try It: Moving Forward";
                    break;

                case "ev3armcontrol":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Arm Control";
                    break;

                case "ev3cargoretrieval":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Cargo Retrieval";
                    break;

                case "ev3sensabotchallenge":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Sensabot Challenge";
                    break;

                case "ev3turninginplace":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Turning In Place";
                    break;

                case "ev3tryitturningset":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Try It: Turning";
                    break;

                case "ev390degreeturnchallenge":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "90 Degree Turn Challenge";
                    break;

                case "ev3dizzydrill":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Dizzy Drill";
                    break;

                case "ev3orchardchallenge":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Orchard Challenge 2.0";
                    break;

                case "ev3robomatchchallenge":
                    levelProductCommandLineTag = "MOVEMENT";
                    levelCommandLineTag = "Robomatch Challenge";
                    break;


                // The SENSING titles in this group are spelled independently of the earlier
                // SENSING group. "Forward Until Touch" here differs from "Move Until Touch" at
                // 177.
                case "ev3forwarduntiltouch":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Forward Until Touch";
                    break;

                case "ev3tryittouchset":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Try It: Forward Until Touch";
                    break;

                case "ev3vacuum":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Vacuum";
                    break;

                case "ev3armpositionchallenge":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Arm Position Challenge";
                    break;

                case "ev3moveuntilnear":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Move Until Near";
                    break;

                case "ev3thresholdvalue":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Threshold Value";
                    break;

                case "ev3tryitsonarset":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Try It: Forward Until Near";
                    break;

                case "ev3backwarduntilfar":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Backward Until Far";
                    break;

                case "ev3mazechallenge":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Maze Challenge";
                    break;


                case "ev3turnforangle1":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Turn For Angle Part 1";
                    break;

                case "ev3turnforangle2":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Turn For Angle Part 2";
                    break;

                case "ev3tryitgyroset":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Try It: Turn For Angle";
                    break;

                // "ev3squareboxchallenge" gives "SENSING/Square Lap", while "ev3squarelap2" at 640
                // gives "PROGRAM FLOW/Square Dance 2". Word and title do not line up.
                case "ev3squareboxchallenge":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Square Lap";
                    break;

                case "ev3mowerchallenge":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Mower Challenge";
                    break;

                case "ev3tryitcolorset":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Try It: Forward Until Color";
                    break;

                case "ev3forwarduntilred":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Forward Until Red";
                    break;

                case "ev3forwarduntilstopline":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Forward To Stop Line";
                    break;

                case "ev3trafficlightschallenge":
                    levelProductCommandLineTag = "SENSING";
                    levelCommandLineTag = "Traffic Lights Challenge";
                    break;


                case "ev3loopedmovements":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Looped Movements";
                    break;

                case "ev3squaredance":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Square Dance";
                    break;

                case "ev3loopswithcountcontrol":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Loops With Count Control";
                    break;

                case "ev3tryitloopsset":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Try It: Loops";
                    break;

                case "ev3squarelap2":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Square Dance 2";
                    break;

                case "ev3loopswithsensors":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Loops With Sensor Control";
                    break;

                case "ev3squaredance3":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Square Dance 3";
                    break;

                case "ev3containerhandling":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    // This title has "Challenge" on the end, unlike the "Container Handling" title
                    // at 317. The two keys differ even though the section is the same.
                    levelCommandLineTag = "Container Handling Challenge";
                    break;

                case "ev3moveifclear":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Move If Clear";
                    break;

                case "ev3colorsensorcomparison":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Color Sensor Comparison";
                    break;

                case "ev3mazerunner":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Maze Runner";
                    break;

                case "ev3tryitifelseset":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Try It: If-Else";
                    break;

                case "ev3mazerunner2":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Maze Runner 2";
                    break;

                case "ev3strawberrysorter":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Strawberry Plant Challenge";
                    break;

                case "ev3obstacledetection":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Obstacle Detection";
                    break;

                case "ev3obstacledetectionuntilblack":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Obstacle Detection Until Black Line";
                    break;

                case "ev3orchard2":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Obstacle Orchard Challenge 2.0";
                    break;

                case "ev3linetracking":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Line Tracking";
                    break;

                case "ev3tryitlineset":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Try It: Line Tracking";
                    break;

                case "ev3linetrackforrotations":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Line Track For Rotations";
                    break;

                case "ev3linetrackingchallenge":
                    levelProductCommandLineTag = "PROGRAM FLOW";
                    levelCommandLineTag = "Line Tracking Challenge";
                    break;


                // These two words produce the same keys as the two words at 385 and 390, so the
                // matching pairs are interchangeable.
                case "ev3tryitsearchandrescue":
                    levelProductCommandLineTag = "SEARCH AND RESCUE";
                    levelCommandLineTag = "Try It: Search and Rescue";
                    break;

                case "ev3searchandrescue":
                    levelProductCommandLineTag = "SEARCH AND RESCUE";
                    levelCommandLineTag = "Search and Rescue";
                    break;


                case "ev3camp4firstprog":
                    // From here on, each word sets the section to "CAMP4", so titles repeated from
                    // other sections, such as "Vacuum" or "Maze Challenge", form distinct keys.
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "First Program";
                    break;

                case "ev3camp4movefwd":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Moving Forward";
                    break;

                case "ev3camp4distchall":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Distance Challenge";
                    break;

                case "ev3camp4moveback":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Moving Backward";
                    break;

                case "ev3camp4timemove":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Time-based Movement";
                    break;

                case "ev3camp4armcontrol":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Arm Control";
                    break;

                case "ev3camp4cargotrans":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Cargo Transport";
                    break;

                case "ev3camp4sensabot":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Sensabot Challenge";
                    break;

                // Several titles in this section come in pairs with a "Classic" variant, each
                // reached only through its own argument word.
                case "ev3camp4sensabotclass":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Sensabot Classic";
                    break;

                case "ev3camp4turningplace":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Turning In Place";
                    break;

                case "ev3camp490degree":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "90 Degree Turn Challenge";
                    break;

                case "ev3camp4directurn":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Direction of Turn";
                    break;

                case "ev3camp4unitturn":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Units of Turn";
                    break;

                case "ev3camp4robomatch":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Robomatch Challenge";
                    break;

                case "ev3camp4fwdtouch":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Forward Until Touch";
                    break;

                case "ev3camp4fwdrelease":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Forward Until Release";
                    break;

                case "ev3camp4vacuum":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Vacuum";
                    break;

                case "ev3camp4fwdtilnear":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Forward Until Near";
                    break;

                case "ev3camp4threshold":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Threshold Value";
                    break;

                case "ev3camp4backtillfar":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Backward Until Far";
                    break;

                case "ev3camp4maze":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Maze Challenge";
                    break;

                case "ev3camp4mazeclass":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Maze Classic";
                    break;

                case "ev3camp4turnanglep1":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Turn For Angle Part 1";
                    break;

                case "ev3camp4turnanglep2":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Turn For Angle Part 2";
                    break;

                case "ev3camp4turns":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Turns";
                    break;

                case "ev3camp4aroundsquare":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Around the Square";
                    break;

                case "ev3camp4mower":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Mower Challenge";
                    break;

                case "ev3camp4mowerclass":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Mower Classic";
                    break;

                case "ev3camp4mazefwdred":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Forward Until Red";
                    break;

                case "ev3camp4forwardstop":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Forward To Stop Line";
                    break;

                case "ev3camp4trafficsig":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Traffic Signal Challange";
                    break;

                case "ev3camp4trafficsigchallenge":
                    levelProductCommandLineTag = "CAMP4";
                    levelCommandLineTag = "Traffic Signal Classic";
                    break;

                case "rvw_metric":
                    // The utility words use an underscore-separated form. They are still matched
                    // after lowercasing, so "RVW_Metric" selects the same table as "rvw_metric".
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Metric Distance Utility";
                    break;

                case "rvw_imperial":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Imperial Distance Utility";
                    break;

                case "rvw_turn":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Turn Utility";
                    break;

                case "rvw_colorline":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Color Sensor Table";
                    break;

                // Key "UTILITY TABLES/Huge Table". Like every level key, it resolves only if the
                // loaded product table contains it.
                case "rvw_huge":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Huge Table";
                    break;

                case "rvw_theme_color":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Themed Sensor Calibration Table";
                    break;

                case "rvw_line_calibration1":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Line Tracking Calibration 1";
                    break;

                case "rvw_line_calibration2":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Line Tracking Calibration 2";
                    break;

                case "rvw_line_calibration3":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Line Tracking Calibration 3";
                    break;

                case "rvw_line_calibration4":
                    levelProductCommandLineTag = "UTILITY TABLES";
                    levelCommandLineTag = "Line Tracking Calibration 4";
                    break;

                // Start-point words sp1 to sp9 map to zero-based indices 0 to 8. Words such as
                // "sp0" or "sp10" match nothing and leave the index unchanged, and the last sp
                // word wins.
                case "sp1":
                    startingPointIndex = 0;
                    break;

                case "sp2":
                    startingPointIndex = 1;
                    break;

                case "sp3":
                    startingPointIndex = 2;
                    break;

                case "sp4":
                    startingPointIndex = 3;
                    break;

                case "sp5":
                    startingPointIndex = 4;
                    break;

                case "sp6":
                    startingPointIndex = 5;
                    break;

                case "sp7":
                    startingPointIndex = 6;
                    break;

                case "sp8":
                    startingPointIndex = 7;
                    break;

                // The highest start-point word maps to index 8. Larger indices cannot be requested
                // from the command line.
                case "sp9":
                    startingPointIndex = 8;
                    break;

                // Every unmatched word, including the executable path and any misspelt option, is
                // dropped without a warning. Only the debug string records it.
                default:
                    break;

            }
        }

        //only when no platform type was preset
        if (platformCommandLineTag != null && BinderData.PlatformType == default(TPlatformType))
        {
            // Runs only when a platform word was given and BinderData.PlatformType still equals
            // the enum's default value. Otherwise the existing PlatformInfo.current is kept. The
            // lookup result is assigned directly, without a null check.
            PlatformInfo.current = PlatformInfo.List.Lookup(platformCommandLineTag);
        }

        //override for robot
        if (robotCommandLineTag != null)
        { 
            // The robot name is looked up even if it belongs to a different platform than the one
            // selected. A null result means no robot has that name.
            RobotInfo.current = RobotInfo.List.Lookup(robotCommandLineTag);
            if ( RobotInfo.current == null)
            {
                // The missing name is logged before a fallback replaces the null, so the warning
                // shows what was asked for.
                Debug.LogWarning("Could not find robot named " + robotCommandLineTag);
                // The fallback is chosen from BinderData.PlatformType, not from
                // PlatformInfo.current set above. The two platform types tested here get one
                // default robot and every other type gets the other.
                if (BinderData.PlatformType == TPlatformType.EV3 || (BinderData.PlatformType == TPlatformType.Computer))
                    RobotInfo.current = RobotInfo.List.Lookup("EV3");
                else
                    RobotInfo.current = RobotInfo.List.Lookup("Clawbot IQ");
            }
        }
        else
        {
            // With no robot word, the robot is reset to the platform default on every run,
            // replacing whatever RobotInfo.current held before. This uses the same platform test
            // as the fallback above.
            if (BinderData.PlatformType == TPlatformType.EV3 || (BinderData.PlatformType == TPlatformType.Computer))
                RobotInfo.current = RobotInfo.List.Lookup("EV3");
            else
                RobotInfo.current = RobotInfo.List.Lookup("Clawbot IQ");
        }    

        // The product table is chosen from PlatformInfo.current, which the block at 992 may have
        // just set. The three types in the first group share one resource table and the two in the
        // second group share the other.
        switch (PlatformInfo.current.id)
        {
            case TPlatformType.NXT:
            case TPlatformType.EV3:
            case TPlatformType.Computer:
                ProductInfo.current = ProductInfo.ReadFromResource("Tables/lego");
                break;

            case TPlatformType.VEXJava:
            case TPlatformType.VEXIQ:
                ProductInfo.current = ProductInfo.ReadFromResource("Tables/vex");
                break;

            default:
                // Any other platform id lands here. The code logs an error and asks the
                // application to quit.
                Debug.LogError("Unknown product type; cannot load menu product data!");
                // Application.Quit is ignored in the Unity editor and does not stop this method.
                // Execution continues past the switch with ProductInfo.current unchanged, and the
                // null check below decides the rest.
                Application.Quit();
                break;

        }
        // The null-conditional gives null instead of throwing when no product loaded. The debug
        // string therefore shows null in that case.
        inputStringforDebugging2 = ProductInfo.current?.name;
        //now go to the level
        if (ProductInfo.current != null)
        {
            // Both tags are always set together by the switch, so this test amounts to asking
            // whether any level word was given. Without one, no level is looked up and no scene is
            // loaded.
            if (levelProductCommandLineTag != null && levelCommandLineTag != null)
            {
                // For example, "PROGRAM FLOW" and "Move Loop" combine into "PROGRAM FLOW/Move
                // Loop". This combined form is the key passed to the product's level list.
                levelCommandLineTag = levelProductCommandLineTag + "/" + levelCommandLineTag;
                inputStringforDebugging2 = levelCommandLineTag;

                // The menu's level is kept for when the lesson is not found.
                LevelInfo menuLevel = LevelInfo.current;
                // LevelInfo.current is overwritten before the result is known. The menu level
                // saved just above is what lets the failure branch undo this.
                LevelInfo.current = ProductInfo.current.levels.Lookup(levelCommandLineTag);
                if (LevelInfo.current != null)
                {
                    // Start-point selection happens only when an sp word was given. It needs a
                    // found level, since the index is checked against that level's startpoints.
                    if (startingPointIndex >= 0)
                    {
                        // The index must be below the level's start-point count. For example, sp5
                        // gives index 4, so a level with 3 start points logs a warning, leaves
                        // LevelInfo.currentStartingPoint unchanged, and still loads.
                        if (startingPointIndex < LevelInfo.current.startpoints.Length)
                            LevelInfo.currentStartingPoint = LevelInfo.current.startpoints[startingPointIndex];
                        else
                            Debug.LogWarning("Invalid start point for this level");
                    }
                    // The start point is stored before this call, so it is already in place when
                    // the level's scene begins loading.
                    LevelInfo.current.scene.Load();
                }
                else
                {
                    // No scene is loaded on this path, so the game stays where it was. The warning
                    // shows the full "section/title" key that was tried.
                    Debug.LogWarning("Could not find level called " + levelCommandLineTag);
                    // Restores the level that was current before the lookup, undoing the null that
                    // the failed lookup wrote.
                    LevelInfo.current = menuLevel;
                }
            }
        }
        else
        {
            // Without a product table, any level and start-point words are ignored. The platform
            // and robot chosen above still remain in effect.
            Debug.LogWarning("Could not load product info");
        }
    }
}
