// Stand-in for the EasyUI Toast package (EasyUI.Toast.Toast): src only names the type; written from the callers in src.
namespace EasyUI.Toast
{
    public static class Toast { }
}
