namespace GarleRo.DependencyServices
{
    /// <summary>Ends the app; each platform registers its own.</summary>
    public interface ICloseApplication
    {
        void CloseApp();
    }
}
