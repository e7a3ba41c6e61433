// Stand-in for the Xam.Plugins.OnDeviceCustomVision assembly (not served by any registry): an on-device image
// classification model, which cannot be had here. It reports what the device says the picture shows (the phone
// stand-in's `photo FILE TAG`), with full confidence; with no tag given it finds nothing.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xam.Plugins.OnDeviceCustomVision
{
    public class ImageClassification
    {
        public ImageClassification(string tag, double probability)
        {
            Tag = tag;
            Probability = probability;
        }

        public string Tag { get; }
        public double Probability { get; }
    }

    public interface IImageClassifier
    {
        Task<IReadOnlyList<ImageClassification>> ClassifyImage(Stream imageStream);
    }

    public static class CrossImageClassifier
    {
        public static IImageClassifier Current { get; } = new Classifier();

        /// <summary>Set by the device: what the next classified picture shows.</summary>
        public static string NextTag { get; set; }

        class Classifier : IImageClassifier
        {
            public Task<IReadOnlyList<ImageClassification>> ClassifyImage(Stream imageStream)
            {
                var tags = new List<ImageClassification>();
                if (NextTag != null)
                    tags.Add(new ImageClassification(NextTag, 1.0));
                return Task.FromResult<IReadOnlyList<ImageClassification>>(tags);
            }
        }
    }
}
