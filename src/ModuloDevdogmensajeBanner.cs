/// <summary>
/// Named only in `using static ModuloDevdogmensajeBanner;` (moduloscomunes.9.cs); nothing of it is used.
/// </summary>
public class ModuloDevdogmensajeBanner
{
}
