/*
 * Raises a static event with a string and flag; skipped when nobody subscribes.
 */
using System;

public static class ModulesAuthorization
{
    public static event Action<string, bool> moduleAuth;

    public static void FireAuthorizeModule(string str, bool b)
    {
        if (moduleAuth != null)
        {
            moduleAuth(str, b);
        }
    }
}
