// The platforms the program runs for; 0 is none. The menu and the launch options name the same
// platform differently, so each pair of names is one value.
public enum TPlatformType
{
    None = 0,
    NXT = 1, LegoEd30 = NXT,
    EV3 = 2, LegoV1 = EV3,
    Computer = 3, Vex3D = Computer,
    VEXJava = 4, Iqe = VEXJava,
    VEXIQ = 5, Iqev2 = VEXIQ,
}
