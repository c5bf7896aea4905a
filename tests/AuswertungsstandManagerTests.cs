/*
 * Checks the session history held by the AuswertungsstandManager singleton: entries come back
 * ordered by start time, a second entry with the same start replaces the first, removing an
 * unknown start changes nothing, and Clear empties the list. xUnit builds the class anew for each
 * test, so the constructor clears the history before every test. The assembly attribute runs the
 * tests one at a time, so no test sees another's entries.
 */
using System;
using System.Linq;
using Fragenlernsoftware.Common.Auswertung;
using Fragenlernsoftware.Statistic.Manager;
using Xunit;

// The singletons share the user's data: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fragenlernsoftware.Statistic.Tests
{
    public class AuswertungsstandManagerTests
    {
        private static readonly DateTime Frueh = new DateTime(2026, 1, 1, 9, 0, 0);
        private static readonly DateTime Spaet = new DateTime(2026, 1, 2, 9, 0, 0);

        public AuswertungsstandManagerTests()
        {
            AuswertungsstandManager.Instance.Clear();
        }

        private static AuswertungsStand Stand(DateTime start, int[] statistik)
        {
            return new AuswertungsStand { Start = start, StatistikAktuell = statistik };
        }

        [Fact]
        public void Add_KeepsStartOrder_AndReplacesSameStart()
        {
            // Adding the later start first shows that the order comes from the start key, not from
            // the order of insertion.
            AuswertungsstandManager.Instance.Add(Stand(Spaet, new[] { 0, 1, 0, 0 }));
            AuswertungsstandManager.Instance.Add(Stand(Frueh, new[] { 1, 0, 0, 0 }));
            var neu = Stand(Spaet, new[] { 0, 0, 0, 5 });
            AuswertungsstandManager.Instance.Add(neu);

            var liste = AuswertungsstandManager.Instance.GetListe();
            Assert.Equal(new[] { Frueh, Spaet }, liste.Keys.ToArray());
            // Assert.Same checks that the list holds the new object itself, not just one with
            // equal contents.
            Assert.Same(neu, liste[Spaet]);
        }

        [Fact]
        public void Remove_TakesOutKnownStart_AndIgnoresUnknown()
        {
            AuswertungsstandManager.Instance.Add(Stand(Frueh, new int[4]));
            AuswertungsstandManager.Instance.Add(Stand(Spaet, new int[4]));

            AuswertungsstandManager.Instance.Remove(Frueh);
            // Removing a start that was never added must neither throw nor change the remaining
            // entries.
            AuswertungsstandManager.Instance.Remove(new DateTime(2000, 1, 1));

            Assert.Equal(new[] { Spaet }, AuswertungsstandManager.Instance.GetListe().Keys.ToArray());
        }

        [Fact]
        public void Clear_EmptiesHistory()
        {
            AuswertungsstandManager.Instance.Add(Stand(Frueh, new int[4]));

            AuswertungsstandManager.Instance.Clear();

            Assert.Empty(AuswertungsstandManager.Instance.GetListe());
        }
    }
}
