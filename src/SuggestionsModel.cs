/*
 * Plain classes whose lowercase property names match JSON keys; they group suggestions under pivot
 * terms and hold thumbnail sizes and URLs.
 */
using System.Collections.Generic;

namespace GarleRo
{
    public class Instrumentation
    {
        public string _type { get; set; }
    }

    public class Thumbnail
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Thumbnail2
    {
        public string thumbnailUrl { get; set; }
    }

    public class Thumbnail3
    {
        public string thumbnailUrl { get; set; }
    }

    /// <summary>
    /// Links one pivot string to its Suggestion entries; suggestions stays null unless assigned or
    /// present in the input.
    /// </summary>
    public class PivotSuggestion
    {
        public string pivot { get; set; }
        public List<Suggestion> suggestions { get; set; }

    }

    public class Thumbnail4
    {
        public string thumbnailUrl { get; set; }
    }

    /// <summary>One suggestion of a pivot.</summary>
    public class Suggestion
    {
    }
}
