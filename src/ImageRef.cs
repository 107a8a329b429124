using UnityEngine;

// An image that a product table names, loaded from Resources when it is drawn.
public class ImageRef
{
    public string path;

    public ImageRef(string path) { this.path = path; }

    public Texture2D GetImage() { return Resources.Load<Texture2D>(path); }
}
