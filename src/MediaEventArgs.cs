/*
 * Carries one MediaAssest as a read-only payload, set once at construction.
 */
namespace GarleRo
{
    public class MediaEventArgs
    {
        public MediaAssest Media { get; }

        public MediaEventArgs(MediaAssest media)
        {
            Media = media;
        }
    }
}
