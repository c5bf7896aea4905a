/*
 * Tests the knowledge-level summary rules and the array conversion against the shared user data.
 * GetThemaKenntnisstand is checked with an entry written straight into the user dictionary and
 * with a topic id that has none. GetKenntnisstand gets one input per branch, in the order the
 * method tests them.
 */
using System.Collections.Generic;
using Fragenlernsoftware.Common;
using FragenLernsoftware.Auswahldefinition;
using FragenLernsoftware.Benutzer;
using FragenLernsoftware.Datenbank;
using Xunit;

namespace Fragenlernsoftware.Statistic.Tests
{
    public class StatistikTests
    {
        [Fact]
        public void GetThemaKenntnisstand_ReadsUserData_AndZerosForUnknownTopic()
        {
            var themen = Benutzerverwaltung.Instance.Benutzerdaten.GetDaten<Dictionary<int, int[]>>(
                                                           "Statistik_ThemenStatistik",
                                                            new Dictionary<int, int[]>());
            // {1,0,2,3} has no wrong answer and is neither all good nor all unknown, so it rates
            // GehtSo.
            themen[7] = new[] { 1, 0, 2, 3 };

            int[] statistik;
            Assert.Equal(eKenntnisstand.GehtSo, ThemenStatistikManager.GetThemaKenntnisstand(7, out statistik));
            Assert.Equal(new[] { 1, 0, 2, 3 }, statistik);

            // Topic 8 has no entry, so the method returns a new zero array, and the zero sum rates
            // Unbekannt.
            Assert.Equal(eKenntnisstand.Unbekannt, ThemenStatistikManager.GetThemaKenntnisstand(8, out statistik));
            Assert.Equal(new[] { 0, 0, 0, 0 }, statistik);
        }

        [Fact]
        public void GetKenntnisstand_SummarisesEveryBranch()
        {
            Assert.Equal(eKenntnisstand.Unbekannt, ThemenStatistikManager.GetKenntnisstand(null));
            // Nine good answers do not outweigh one wrong one, because the Falsch check comes
            // before the Gut check.
            Assert.Equal(eKenntnisstand.Falsch, ThemenStatistikManager.GetKenntnisstand(new[] { 0, 1, 0, 9 }));
            Assert.Equal(eKenntnisstand.Gut, ThemenStatistikManager.GetKenntnisstand(new[] { 0, 0, 0, 4 }));
            Assert.Equal(eKenntnisstand.Unbekannt, ThemenStatistikManager.GetKenntnisstand(new[] { 3, 0, 0, 0 }));
            Assert.Equal(eKenntnisstand.GehtSo, ThemenStatistikManager.GetKenntnisstand(new[] { 1, 0, 0, 1 }));
        }

        [Fact]
        public void Convert_GivesEveryLevelsCount()
        {
            var statistik = StatistikKonverter.Convert(new[] { 4, 3, 2, 1 });

            Assert.Equal(4, statistik.Count);
            Assert.Equal(4, statistik[eKenntnisstand.Unbekannt]);
            Assert.Equal(3, statistik[eKenntnisstand.Falsch]);
            Assert.Equal(2, statistik[eKenntnisstand.GehtSo]);
            Assert.Equal(1, statistik[eKenntnisstand.Gut]);
        }
    }
}
