/*
 * Tests the program's configuration, its first-run dialogue and its downloads against files in the
 * working directory and the sample data the results server serves. The config test writes through
 * Program.WriteToConfig and reads back through ReadFromConfig. The start-up test runs the built
 * program in a temporary folder with scripted console input. The download tests prime config.txt,
 * delete output files, then check what RetrieveResults, RetrieveSalmons and IntervalRetrieval
 * return, print and save. Static state on Program such as GlobalMode, LastMatch and PulledResults
 * is set by each test before use, which depends on tests not running in parallel.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Splatnet2_Rich_Presence_CSharp.Tests
{
    public class ConfigAndStartTests
    {
        [Fact]
        public void WriteToConfig_replaces_or_appends_a_key_and_ReadFromConfig_reads_it_back()
        {
            // Starting without a file keeps the expected text independent of earlier tests that
            // leave config.txt behind.
            File.Delete("config.txt");
            Program.WriteToConfig("Interval", "60");
            Program.WriteToConfig("Cookie", "abc");
            // Cookie appears before Interval even though it was written second, and every line
            // ends in a bare newline.
            Assert.Equal("Cookie:abc\nInterval:60\n", File.ReadAllText("config.txt"));
            Assert.Equal("60", Program.ReadFromConfig("Interval"));
            // A missing key yields this sentinel string rather than null or an exception.
            Assert.Equal("ERROR: Nothing Found", Program.ReadFromConfig("Mode"));
        }

        [Fact]
        public async Task Main_asks_again_for_a_bad_interval_and_mode_and_keeps_the_good_answers()
        {
            // A fresh folder gives the child process no config.txt, so it runs its first-run
            // prompts.
            string folder = Directory.CreateTempSubdirectory().FullName;
            // Copying every required file lets the program's start-up check pass in that folder.
            foreach (string file in Program.RequiredFiles)
            {
                File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(folder, file));
            }
            // Runs the built BackEnd.dll through the dotnet host with the temporary folder as
            // working directory, so config.txt is written there.
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "BackEnd.dll"))
            {
                WorkingDirectory = folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using var program = Process.Start(start);
            // Scripted answers: 0 is rejected as an interval and the question repeats, 45 is
            // accepted; x fails the mode check because it does not start with A, B or S, then
            // battles selects Battles only.
            program.StandardInput.Write("0\n45\nx\nbattles\n");
            program.StandardInput.Flush();
            var output = new StringBuilder();
            // Past its setup, the first download meets the fresh config's placeholder cookie.
            var reading = Task.Run(() =>
            {
                string line;
                // Reading stops at end of output or at the cookie complaint, which is left out of
                // the captured text.
                while ((line = program.StandardOutput.ReadLine()) != null && !line.StartsWith("Invalid or missing cookie"))
                {
                    output.AppendLine(line);
                }
            });
            // The sixty-second race keeps a hung child from blocking the test; Kill(true) then
            // ends the whole process tree whether or not the reader finished.
            bool pastSetup = await Task.WhenAny(reading, Task.Delay(60000)) == reading;
            program.Kill(true);
            // The captured output becomes the failure message, showing how far the setup got.
            Assert.True(pastSetup, output.ToString());

            string text = output.ToString();
            // Splitting on the prompt gives one more piece than there are occurrences, so 2 means
            // the interval was asked twice, once for 0 and once for 45.
            Assert.Equal(2, text.Split("Please input the amount of seconds").Length - 1);
            Assert.Contains("Retrieval occurs every 45 seconds", text);
            Assert.Contains("Incorrect input, make sure the first character you type is A,B,or S", text);
            Assert.Contains("Mode: Battles only", text);
            // All three keys land in config.txt; the cookie keeps its initial value because no
            // valid one was ever entered.
            Assert.Equal("Cookie:00000\nInterval:45\nMode:Battles\n", File.ReadAllText(Path.Combine(folder, "config.txt")));
            Directory.Delete(folder, true);
        }
    }

    public class DownloadTests
    {
        [Fact]
        public void RetrieveResults_asks_for_a_new_cookie_on_403_then_parses_and_keeps_the_results()
        {
            // The expired cookie makes the first request fail, which triggers the re-prompt.
            StandIns.Config("Cookie:expired\n");
            File.Delete("results.json");
            RealResult pulled = null;
            // The console input answers the re-prompt with the sample cookie; the lambda captures
            // the returned object out of the helper.
            string output = StandIns.Console(StandIns.Cookie + "\n", () => pulled = Program.RetrieveResults());

            Assert.Contains("Invalid or missing cookie, please input it again.", output);
            Assert.Equal(StandIns.Cookie, Program.ReadFromConfig("Cookie"));
            // Results keep the server's order, newest battle number first.
            Assert.Equal(new[] { "2417", "2416" }, pulled.results.Select(r => r.battle_number));
            Assert.Equal("Marina", pulled.results[0].player_result.player.nickname);
            // The raw response is saved unchanged as results.json.
            Assert.Equal(File.ReadAllText(Path.Combine(StandIns.Data, "results.json")), File.ReadAllText("results.json"));
        }

        [Fact]
        public void RetrieveSalmons_flattens_the_newest_shift_and_keeps_both_files()
        {
            StandIns.Config("Cookie:" + StandIns.Cookie + "\n");
            File.Delete("LastSalmonRunResult.json");
            var shift = Program.RetrieveSalmons();

            // Weapon ids and names come from the three waves of the newest shift listed in
            // coop_results.json.
            Assert.Equal(new[] { "1010", "40", "2010" }, new[] { shift.Weapon1ID, shift.Weapon2ID, shift.Weapon3ID });
            Assert.Equal(new[] { "Splat Roller", "Splattershot", "Splat Charger" }, new[] { shift.Weapon1Name, shift.Weapon2Name, shift.Weapon3Name });
            // Each count must reach its own named field; a swapped mapping shows up as a mismatch
            // in this nine-value array.
            Assert.Equal(new[] { 3, 2, 1, 4, 5, 6, 7, 0, 8 }, new[]
            {
                shift.GoldieKills, shift.SteelheadKills, shift.FlyfishKills, shift.ScrapperKills, shift.SteelEelKills,
                shift.StingerKills, shift.MawsKills, shift.GrillerKills, shift.DrizzlerKills
            });
            Assert.Equal(176, shift.HazardLevel);
            Assert.Equal("Marooner's Bay", shift.MapName);
            Assert.Equal((21, 3, 2), (shift.EggsCollected, shift.HelpCount, shift.PlayerDeathCount));
            Assert.True(shift.Cleared);
            Assert.Equal(1600016200, shift.PlayTime);
            // The list response is kept unchanged in BroadSalmonRunResults.json, while the shift
            // detail goes to LastSalmonRunResult.json.
            Assert.Equal(File.ReadAllText(Path.Combine(StandIns.Data, "coop_results.json")), File.ReadAllText("BroadSalmonRunResults.json"));
            Assert.Contains("\"my_result\":{\"help_count\":3", File.ReadAllText("LastSalmonRunResult.json"));
            Assert.Contains("\"_21\":{", File.ReadAllText("LastSalmonRunResult.json"));
        }

        [Fact]
        public void RetrieveSalmons_fills_only_the_weapons_of_the_waves_played_on_a_failed_shift()
        {
            string list = Path.Combine(StandIns.Data, "coop_results.json");
            string failed = Path.Combine(StandIns.Data, "coop_results", "1428.json");
            string original = File.ReadAllText(list);
            // Shift 1427's detail is the template for a failed copy numbered 1428.
            var detail = JObject.Parse(File.ReadAllText(Path.Combine(StandIns.Data, "coop_results", "1427.json")));
            var weapons = (JArray)detail["my_result"]["weapon_list"];
            StandIns.Config("Cookie:" + StandIns.Cookie + "\n");
            // The list file is restored in finally because other tests read the same served data.
            try
            {
                // Pointing the list at job 1428 makes the program fetch the rewritten detail
                // instead of 1427's.
                File.WriteAllText(list, original.Replace("\"job_num\":1427", "\"job_num\":1428"));
                // A failure in wave 1 leaves one weapon and a failure in wave 2 leaves two; the
                // third id stays null both times.
                foreach (var (wave, ids) in new[] { (1, new[] { "1010", null, null }), (2, new[] { "1010", "40", null }) })
                {
                    detail["job_result"] = JObject.FromObject(new { is_clear = false, failure_wave = wave, failure_reason = "wipe_out" });
                    // Take(wave) keeps one weapon per wave played.
                    detail["my_result"]["weapon_list"] = new JArray(weapons.Take(wave));
                    File.WriteAllText(failed, detail.ToString(Formatting.None));
                    var shift = Program.RetrieveSalmons();

                    Assert.Equal(ids, new[] { shift.Weapon1ID, shift.Weapon2ID, shift.Weapon3ID });
                    Assert.Equal(wave, shift.FailureWave);
                }
            }
            finally
            {
                File.WriteAllText(list, original);
                // Deleting 1428.json leaves the served data as it was.
                File.Delete(failed);
            }
        }

        [Fact]
        public void IntervalRetrieval_in_battles_mode_takes_the_first_result_as_the_last_match()
        {
            StandIns.Config("Cookie:" + StandIns.Cookie + "\n");
            File.Delete("last_match.json");
            // Mode 1 selects battles; LastMatch starts as an empty Result so the checks below
            // prove it was replaced.
            Program.GlobalMode = 1;
            Program.LastMatch = new Result();
            // Called directly with null sender and arguments, as a timer tick would call it.
            Program.IntervalRetrieval(null, null);

            // Reference identity: LastMatch is the first element of PulledResults itself, not a
            // copy.
            Assert.Same(Program.PulledResults.results[0], Program.LastMatch);
            Assert.Equal("2417", Program.LastMatch.battle_number);
            Assert.Equal("2417", JsonConvert.DeserializeObject<Result>(File.ReadAllText("last_match.json")).battle_number);
        }

        [Fact]
        public void IntervalRetrieval_skips_a_tick_while_an_earlier_pull_waits_for_a_cookie()
        {
            StandIns.Config("Cookie:expired\n");
            Program.GlobalMode = 1;
            bool skipped = false;
            // The anonymous pipe keeps console input empty until the test writes to it, so the
            // first pull blocks at the cookie prompt.
            using var typing = new AnonymousPipeServerStream(PipeDirection.Out);
            string output = StandIns.Console(new StreamReader(new AnonymousPipeClientStream(PipeDirection.In, typing.ClientSafePipeHandle)), written =>
            {
                var first = Task.Run(() => Program.IntervalRetrieval(null, null));
                // Locking Console.Out takes the same lock the synchronized console writer uses, so
                // the StringWriter is not read mid-write; waits up to 30 seconds for the prompt.
                Assert.True(SpinWait.SpinUntil(() => { lock (Console.Out) return written.ToString().Contains("Invalid or missing cookie"); }, 30000));
                // A second tick must return within 10 seconds while the first still holds the
                // pull; skipped is true only if it returned without waiting for input.
                skipped = Task.Run(() => Program.IntervalRetrieval(null, null)).Wait(10000);
                // Two cookie lines are written so a second prompt could not hang; the count below
                // shows only one prompt appeared.
                typing.Write(Encoding.UTF8.GetBytes(StandIns.Cookie + "\n" + StandIns.Cookie + "\n"));
                // Waiting for the first pull keeps the console redirection in place until it
                // finishes.
                first.Wait();
            });

            Assert.True(skipped);
            Assert.Equal(1, output.Split("Invalid or missing cookie").Length - 1);
        }
    }
}
