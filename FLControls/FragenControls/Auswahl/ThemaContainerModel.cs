using System.Collections.Generic;

namespace Fragenlernsoftware.FragenControls.Auswahl
{
    /// <summary>
    /// Die Themen eines Fragenkatalogs.
    /// </summary>
    public class ThemaContainerModel
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ThemaContainerModel()
        {
            Themen = new List<ThemaViewModel>();
        }

        public List<ThemaViewModel> Themen { get; private set; }
    }

    /// <summary>
    /// Ein Thema des Fragenkatalogs.
    /// </summary>
    public class ThemaViewModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
