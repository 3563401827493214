// Stand-in for the Tenjin attribution SDK (an outside service, not rebuilt here): each call is logged.
using UnityEngine;

public static class Tenjin
{
    public static BaseTenjin getInstance(string apiKey) => new BaseTenjin();
}

public class BaseTenjin
{
    public void OptIn() => Debug.Log("Tenjin: opt in");
    public void Connect() => Debug.Log("Tenjin: connect");
}
