using System.Collections.Generic;
using System.Linq;

// Who is using the program: a guest, a local user or a CS2N user.
public abstract class Session
{
    public static Session current = new GuestSession();

    public abstract bool IsOnline();

    protected abstract bool HasPassed(string slug);

    // The current product's achievements, each passed where this session has passed it.
    public List<Achievement> GetAchievements()
    {
        return ProductInfo.current.achievements.Select(a => new Achievement
        {
            name = a.name,
            slug = a.slug,
            description = a.description,
            icon = a.icon,
            passed = HasPassed(a.slug)
        }).ToList();
    }
}
