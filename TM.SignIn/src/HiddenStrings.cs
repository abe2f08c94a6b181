// The string tables that frmEmployeeOptions, frmWorkersABC and VisitorEnterCompanyForm call.
// They decode nothing: each hands back text made from its own argument.

namespace TM.SignIn.Worker
{
    internal static class tmObfuscation
    {
        public static string obfStr1(int id)
        {
            return id.ToString();
        }
    }

    internal static class CscProperties
    {
        public static object Obtain(string key)
        {
            return key;
        }
    }
}

namespace TM.SignIn.Visitors
{
    internal static class k
    {
        public static string bb(int id)
        {
            return id.ToString();
        }
    }
}
