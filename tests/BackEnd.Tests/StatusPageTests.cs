/*
 * Checks the text the presence pages show. Each test sets Program's mode, cycle and last battle or
 * shift, calls Program.SplatnetRPC, and reads the lines each call adds to the presence log. Battle
 * and Shift build records timed a whole number of minutes plus half a minute before now, so the
 * minute count on the page stays stable while the test runs. Cycle chooses the next page and is
 * checked after calls to trace the rotation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Xunit;

namespace Splatnet2_Rich_Presence_CSharp.Tests
{
    /// <summary>
    /// Each page holds the thread 5 seconds, 30 when nothing shows, as it does in the program.
    /// </summary>
    public class StatusPageTests
    {
        /// <summary>
        /// A default struct with no callbacks set, passed to every call.
        /// </summary>
        static readonly DiscordRPC.EventHandlers Handlers = new DiscordRPC.EventHandlers();

        /// <summary>
        /// Current Unix time in seconds, cast to int for the record time fields.
        /// </summary>
        static int Now => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>The sample's newest battle, ended the given minutes (and a half) ago.</summary>
        static Result Battle(int minutesAgo)
        {
            // Reads the sample response again on each call, so every test gets its own copy of the
            // first result.
            var match = JsonConvert.DeserializeObject<RealResult>(File.ReadAllText(Path.Combine(StandIns.Data, "results.json"))).results[0];
            // Subtracting the elapsed time makes the battle end, not start, the given minutes ago:
            // for 10, it ends 630 seconds before now.
            match.start_time = Now - minutesAgo * 60 - 30 - match.elapsed_time.Value;
            return match;
        }

        static RPCSalmonResults Shift(int minutesAgo, string stage = "Marooner's Bay")
        {
            return new RPCSalmonResults
            {
                Cleared = true,
                MapName = stage,
                Weapon1ID = "1010",
                Weapon1Name = "Splat Roller",
                PlayTime = Now - minutesAgo * 60 - 30
            };
        }

        static string Page()
        {
            // Assert.Single fails if the call adds no line or more than one, and otherwise returns
            // that line.
            return Assert.Single(StandIns.Presence(() => Program.SplatnetRPC(Handlers)));
        }

        [Fact]
        public void A_recent_battle_shows_its_three_pages_in_order_then_the_rotation_starts_again()
        {
            Program.GlobalMode = 1;
            // Cycle 1 starts the battle rotation at its first page.
            Program.Cycle = 1;
            Program.LastMatch = Battle(10);
            var pages = StandIns.Presence(() =>
            {
                for (int page = 0; page < 3; page++)
                {
                    Program.SplatnetRPC(Handlers);
                }
            });

            Assert.Equal(new[]
            {
                "Last match played 10 minutes ago. | VICTORY! | splat_zones (Splat Zones) | 40 (Splattershot)",
                "Marina Used Splattershot. | K/D: 7/4 | splat_zones (Splat Zones) | 40 (Splattershot)",
                "Playing as an inkling. | Played a Ranked Battle. | splat_zones (Splat Zones) | 40 (Splattershot)"
            }, pages);
            // Three calls bring the cycle back to 1, ready to show the first page again.
            Assert.Equal(1, Program.Cycle);
        }

        [Fact]
        public void A_recent_shift_shows_the_salmon_page()
        {
            Program.GlobalMode = 2;
            Program.Cycle = 1;
            Program.LastSalmon = Shift(10);

            Assert.Equal("Last shift started 10 minutes ago. | Completed! | mb (Marooner's Bay) | 1010 (Splat Roller)", Page());
            // A salmon page moves the cycle from 1 to 2.
            Assert.Equal(2, Program.Cycle);
        }

        [Fact]
        public void A_battle_over_half_an_hour_old_clears_the_presence()
        {
            Program.GlobalMode = 1;
            Program.Cycle = 2;
            // Thirty and a half minutes is past the half-hour limit; the cleared page also resets
            // cycle 2 to 1.
            Program.LastMatch = Battle(30);

            Assert.Equal("(presence cleared)", Page());
            Assert.Equal(1, Program.Cycle);
        }

        [Fact]
        public void Automatic_mode_shows_the_more_recent_of_battle_and_shift_and_nothing_when_both_are_old()
        {
            Program.GlobalMode = 0;
            // Each tuple gives the battle age, the shift age and the expected page start; at 31
            // minutes each, both are past the limit.
            foreach (var (battle, shift, page) in new[]
            {
                (20, 5, "Last shift started 5 minutes ago."),
                (5, 20, "Last match played 5 minutes ago."),
                (31, 31, "(presence cleared)")
            })
            {
                Program.Cycle = 1;
                Program.LastMatch = Battle(battle);
                Program.LastSalmon = Shift(shift);
                Assert.StartsWith(page, Page());
            }
        }

        [Fact]
        public void Salmon_pages_take_the_stage_image_key_and_NULL_for_an_unknown_stage()
        {
            Program.GlobalMode = 2;
            foreach (var (stage, key) in new Dictionary<string, string>
            {
                ["Lost Outpost"] = "lo",
                ["Marooner's Bay"] = "mb",
                ["Ruins of Ark Polaris"] = "ap",
                ["Salmonid Smokeyard"] = "ss",
                ["Spawning Grounds"] = "sg",
                ["Wahoo World"] = "NULL"
            })
            {
                Program.Cycle = 1;
                Program.LastSalmon = Shift(5, stage);
                // Only the middle segment is checked: the image key followed by the stage name.
                Assert.Contains($" | {key} ({stage}) | ", Page());
            }
        }
    }
}
