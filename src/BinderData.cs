// What the programming environment's link hands in. Nothing is handed in here, so the platform stays
// at its default, none.
public static class BinderData
{
    public static TPlatformType PlatformType;
}
