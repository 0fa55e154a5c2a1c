/// <summary>
/// Named only in `using static ModuloDevdogmensajeBanner;` (moduloscomunes.ResourcesFaintingAndDaySummary.cs); nothing of it is used.
/// </summary>
public class ModuloDevdogmensajeBanner
{
}
