/*
 * Polls the game's online results service for the player's latest battle and co-op shift, and
 * shows them as Discord Rich Presence. Main reads the poll interval and the display mode from
 * config.txt, and prompts and rewrites the file until both are valid. It then checks that the
 * native and JSON libraries are present, pulls the first results, and loops on SplatnetRPC while a
 * Discord process is running. Meanwhile a System.Timers.Timer calls IntervalRetrieval on a pool
 * thread to refresh the static result fields that SplatnetRPC reads. The cookie, mode and interval
 * are stored as "key:value" lines, read by ReadFromConfig and written by WriteToConfig.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Timers;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Splatnet2_Rich_Presence_CSharp
{
    /// <summary>
    /// All state is held in static fields. Main and SplatnetRPC use it on the main thread, and
    /// IntervalRetrieval uses it on a timer thread.
    /// </summary>
    class Program
    {
        //Global Variables
        public static RealResult PulledResults = new RealResult();
        /// <summary>
        /// Latest co-op summary built by RetrieveSalmons. The timer handler replaces the whole
        /// object. SplatnetRPC reads it for the co-op pages and takes the shift's age from its
        /// PlayTime.
        /// </summary>
        public static RPCSalmonResults LastSalmon = new RPCSalmonResults();
        /// <summary>
        /// The newest battle, taken from results[0] of PulledResults. Its start_time and
        /// elapsed_time decide how many minutes ago the last battle ended.
        /// </summary>
        public static Result LastMatch = new Result();
        /// <summary>
        /// 0 is Automatic (both kinds are pulled and the display picks the newer one), 1 is battles
        /// only and 2 is co-op only. Main sets it once from the Mode config entry, and both the
        /// pulls and the display branch on it.
        /// </summary>
        public static int GlobalMode = 0;
        /// <summary>
        /// Page of the presence rotation, from 1 to 3. SplatnetRPC shows the current page,
        /// increments the value, wraps it to 1 when it reaches 4, and resets it to 1 whenever
        /// nothing is shown.
        /// </summary>
        public static int Cycle = 1;
        /// <summary>
        /// Checked with File.Exists against relative paths, so they resolve against the current
        /// working directory. Any one missing name stops the program before the runner starts.
        /// </summary>
        public static string[] RequiredFiles = { "discord-rpc-x64.dll", "discord-rpc-x32.dll", "Newtonsoft.Json.dll" };


        /// <summary>
        /// Passed to the native Initialize call, which SplatnetRPC makes on every call, to select
        /// the Discord application that the presence belongs to.
        /// </summary>
        private const string clientId = "YOUR_DISCORD_CLIENT_ID"; //SplatnetRpc ID   
       /// <summary>
       /// Setup runs in a fixed order: interval, then mode, then the library check, then the first
       /// pull, then the Discord loop. The interval and mode loops only exit once config.txt holds
       /// a value they accept.
       /// </summary>
       public static void Main(string[] args)
        {
            // Cleared when a library is missing or when there is no battle to show. In either case
            // the runner below is skipped, and Main returns.
            bool EventRunnerValue = true;
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.Black;
            Console.WriteLine("To change the RPC mode and interval " +
                                "delete the Mode/Interval category on config.txt,\n" +
                                "I would prompt the user each time but thats annoying");
            Console.ResetColor();

            // These callbacks are handed by ref to the native Initialize call, and each one only
            // prints to the console.
            DiscordRPC.EventHandlers handlers = new DiscordRPC.EventHandlers
            {
                readyCallback = ReadyCallback,
                disconnectedCallback = DisconnectedCallback,
                errorCallback = ErrorCallback
            };

            
            // The interval is set below. The Elapsed handler is attached only after the library
            // check passes, and the timer is enabled only once Discord is found, so no background
            // pull can start before the first synchronous pull finishes.
            Timer aTimer = new Timer();
            
                
            // shouldloop keeps the interval prompt running and runwith keeps the mode prompt
            // running; each is cleared only when a valid value is read back from config.
            bool shouldloop = true;
            bool runwith = true;

            //setup the timeframe for how often it should be updated.
            do
            {
                try
                {
                    // Converts seconds to milliseconds, so "30" gives 30000. A missing key returns
                    // the "ERROR: Nothing Found" text, which Convert.ToInt32 rejects with a
                    // FormatException. Zero or negative seconds make the Interval setter throw an
                    // ArgumentException. Both cases land in the catch and prompt again.
                    aTimer.Interval = Convert.ToInt32(ReadFromConfig("Interval")) * 1000;
                    shouldloop = false;
                }
                catch (Exception)
                {
                    Console.WriteLine("Please input the amount of seconds (NUMBER ONLY) that you want to scan for new battle results:");
                    Console.WriteLine("You can change these seconds in config.txt");
                    // The answer is stored as typed. It is only validated when the next pass of
                    // the loop reads it back and converts it.
                    WriteToConfig("Interval", Console.ReadLine());
                }
            } while (shouldloop);

            // Reads the stored text again rather than the timer's value, so it prints exactly what
            // config.txt holds.
            PrintStatus($"Retrieval occurs every {ReadFromConfig("Interval")} seconds");

            //Setup RPC Mode

            do
            {
                // A config without a Mode line returns the error text and falls into default,
                // which prompts. Matching is exact and case-sensitive, which is why the prompt
                // below writes only these three spellings.
                switch (ReadFromConfig("Mode"))
                {
                    case "Automatic":
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.BackgroundColor = ConsoleColor.Green;
                        Console.WriteLine("Mode: Automatic");
                        Console.ResetColor();
                        // Automatic: both kinds of result are pulled and the display later picks
                        // the more recent one. Clearing runwith ends the outer loop.
                        GlobalMode = 0;
                        runwith = false;
                        break;
                    case "Battles":
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.BackgroundColor = ConsoleColor.Green;
                        Console.WriteLine("Mode: Battles only");
                        Console.ResetColor();
                        GlobalMode = 1;
                        runwith = false;
                        break;
                    case "Salmons":
                        Console.ForegroundColor = ConsoleColor.Black;
                        Console.BackgroundColor = ConsoleColor.Green;
                        Console.WriteLine("Mode: SalmonOnly");
                        Console.ResetColor();
                        GlobalMode = 2;
                        runwith = false;
                        break;
                    default:
                        // breaker keeps the prompt running until one of the three letters is read.
                        // runwith stays true, so the outer loop re-reads the new value and takes a
                        // named case.
                        bool breaker = true;
                        PrintWarning("Incorrect mode found, please input a new one.\n" +
                                     "List of Modes Implemented:\n" +
                                     "Automatic: The program will automatically choose a mode depending on the timeframe\n" +
                                     "Battles: Only display battle results\n" +
                                     "Salmons: Only display salmon run results\n" +
                                     "Case insensitive, only needs the first letter to understand, A, B, or S");
                        while (breaker)
                        {
                            // Appending a space makes an empty line, or a null at end of input,
                            // yield ' ' instead of throwing an index error; that character then
                            // hits the default message. Only the first character counts, so
                            // "battle", "B" and "b" all choose Battles.
                            switch ((Console.ReadLine() + " ").ToLower()[0])
                            {
                                case 'a':
                                    WriteToConfig("Mode", "Automatic");
                                    breaker = false;
                                    break;

                                case 'b':
                                    WriteToConfig("Mode", "Battles");
                                    breaker = false;
                                    break;

                                case 's':
                                    WriteToConfig("Mode", "Salmons");
                                    breaker = false;
                                    break;

                                default:
                                    Console.WriteLine("Incorrect input, make sure the first character you type is A,B,or S");
                                    break;
                            }
                        }
                        // Leaves the switch with runwith still true, so the do-while reads Mode
                        // again and now matches the written value.
                        break;

                }

            } while (runwith);


            //Require Dll's
            foreach (string file in RequiredFiles)
            {
                // Each missing file prints its own message and waits for a key. The loop still
                // goes on to check the remaining names.
                if (!File.Exists(file))
                {
                    Console.ForegroundColor = ConsoleColor.Black;
                    Console.BackgroundColor = ConsoleColor.White;
                    Console.WriteLine("▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀\n █▀▀▀▀▀▀▀▀▀█▀▄  \n █         █  █ \n █         ▀▀▀█ \n █   █    █   █ \n █            █ " );
                    Console.WriteLine(" █   ▄▀▀▀▀▄   █ \n █   ▀    ▀   █ \n █            █ \n █▄▄▄▄▄▄▄▄▄▄▄▄█ \n▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄" );
                    PrintError($"Important DLL's are missing!\nPlease find them in the github repository and make sure they're next to this program.\nPress any button to exit the program.\nFile missing: {file}");
                    Console.ReadKey();
                    EventRunnerValue = false;
                }
            }

            //Actual Event Runner that doesn't need a certain keypress
            if (EventRunnerValue)
            {
                // The handler is attached here, but ticks do not fire until Enabled is set inside
                // the loop below.
                aTimer.Elapsed += IntervalRetrieval;
                // The first pull runs on the main thread and blocks until it succeeds, because
                // both retrieve methods keep looping through network errors and cookie prompts.
                if (GlobalMode == 0)
                {
                    PulledResults = RetrieveResults();
                    LastSalmon = RetrieveSalmons();
                }
                else if (GlobalMode == 1)
                {
                    PulledResults = RetrieveResults();
                }
                else if (GlobalMode == 2)
                {
                    LastSalmon = RetrieveSalmons();
                }
                

                Console.WriteLine("New Results json(s) downloaded");
                // Only the battle modes need LastMatch. In mode 2 it stays a fresh Result, and
                // SplatnetRPC never picks battles in that mode.
                if(GlobalMode == 0 || GlobalMode == 1)
                {
                    try
                    {
                        // Throws when the results list is empty or missing. The catch treats that
                        // as a player with no battles and ends the runner.
                        LastMatch = PulledResults.results[0]; //Set it to the last match played
                        // Saves the chosen match as JSON next to the program; IntervalRetrieval
                        // rewrites this file after each refresh.
                        File.WriteAllText("last_match.json", JsonConvert.SerializeObject(LastMatch));
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("You cant use this RPC without playing a single match! Press any key to exit.");
                        Console.ReadKey();
                        EventRunnerValue = false;
                    }
                }



                // Nothing inside this loop clears EventRunnerValue, so it keeps cycling between
                // showing presence and waiting for Discord until the process is closed.
                while (EventRunnerValue)
                {
                    // Any process whose name is Discord counts as running.
                    if (Process.GetProcessesByName("Discord").Length >= 1)
                    {
                        // Starts periodic refreshes on a pool thread. Setting it again on later
                        // passes changes nothing.
                        aTimer.Enabled = true;
                        try
                        {
                            // Each SplatnetRPC call shows one page and then sleeps 5 or 30
                            // seconds. This check runs between calls, so a closed Discord is
                            // noticed after the current call finishes.
                            while (Process.GetProcessesByName("Discord").Length >= 1)
                            {
                                SplatnetRPC(handlers);
                            }
                            Console.BackgroundColor = ConsoleColor.DarkRed;
                            Console.ForegroundColor = ConsoleColor.White;
                            // Prints the notice five times. The outer loop then finds no Discord
                            // process and goes to the waiting branch.
                            for (int x = 0; x < 5; x++)
                            {
                                Console.WriteLine("User Has Closed Discord!");
                            }
                            Console.ResetColor();


                        }
                        catch (Exception e)
                        {
                            // Any exception thrown while showing presence lands here, including
                            // errors from the native library or the result models. After the key
                            // press, the outer loop checks for Discord again and resumes.
                            Console.BackgroundColor = ConsoleColor.White;
                            Console.ForegroundColor = ConsoleColor.Black;
                            Console.WriteLine("▒▒▒▒▒▒▒▒▒▄▄▄▄▒▒▒▒▒▒▒\n▒▒▒▒▒▒▄▀▀▓▓▓▀█▒▒▒▒▒▒\n▒▒▒▒▄▀▓▓▄██████▄▒▒▒▒\n▒▒▒▄█▄█▀░░▄░▄░█▀▒▒▒▒");
                            Console.WriteLine("▒▒▄▀░██▄░░▀░▀░▀▄▒▒▒▒\n▒▒▀▄░░▀░▄█▄▄░░▄█▄▒▒▒\n▒▒▒▒▀█▄▄░░▀▀▀█▀▒▒▒▒▒\n▒▒▒▄▀▓▓▓▀██▀▀█▄▀▀▄▒▒");
                            Console.WriteLine("▒▒█▓▓▄▀▀▀▄█▄▓▓▀█░█▒▒\n▒▒▀▄█░░░░░█▀▀▄▄▀█▒▒▒\n▒▒▒▄▀▀▄▄▄██▄▄█▀▓▓█▒▒\n▒▒█▀▓█████████▓▓▓█▒▒");
                            Console.WriteLine("▒▒█▓▓██▀▀▀▒▒▒▀▄▄█▀▒▒\n▒▒▒▀▀▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒");
                            Console.BackgroundColor = ConsoleColor.Red;
                            Console.WriteLine("ERROR");
                            Console.ResetColor();
                            Console.WriteLine("Oh no! Something went wrong!, Mario is here to help.");
                            Console.WriteLine("To fix this mario needs full clearance!");
                            Console.WriteLine("For any nerds using this press D to see the exception details, otherwise press any button to restart the program.");
                            Console.WriteLine("Contact SupportUser#0000 on discord if this problem persists.");
                            // Pressing D prints the full exception and then its message. Any other
                            // key just lets the outer loop continue.
                            if (Console.ReadKey().Key == ConsoleKey.D)
                            {
                                Console.WriteLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
                                Console.WriteLine(e);
                                Console.WriteLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
                                Console.WriteLine(e.Message);
                                Console.WriteLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
                            }
                                        


                        }


                    }
                    else
                    {
                        // Discord is not running. Blocking on ReadKey makes the outer loop retry
                        // once per key press instead of spinning.
                        Console.BackgroundColor = ConsoleColor.Blue;
                        Console.ForegroundColor = ConsoleColor.White;
                        Console.WriteLine("▒▒▒▒▒▒▒▒████▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒███▒▒▒▒▒▒▒▒\n▒▒▒▒▒▒████▒▒▒▒██████████████▒▒▒▒████▒▒▒▒▒\n▒▒▒▒█████████████████████████████████▒▒▒▒" );
                        Console.WriteLine("▒▒▒▒█████████████████████████████████▒▒▒▒\n▒▒▒▒█████████████████████████████████▒▒▒▒\n▒▒█████████████████████████████████████▒▒" );
                        Console.WriteLine("▒▒█████████████████████████████████████▒▒\n▒▒██████████▒▒▒▒██████████▒▒▒▒█████████▒▒\n▒▒████████▒▒▒▒▒▒▒▒██████▒▒▒▒▒▒▒▒███████▒▒" );
                        Console.WriteLine("██████████▒▒▒▒▒▒▒▒██████▒▒▒▒▒▒▒▒█████████\n████████████▒▒▒▒██████████▒▒▒▒███████████\n█████████████████████████████████████████" );
                        Console.WriteLine("█████████████████████████████████████████\n██████████▒▒▒▒██████████████▒▒▒▒█████████\n▒▒████████▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒███████▒▒" );
                        Console.WriteLine("▒▒▒▒████████▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒▒███████▒▒▒▒" );
                        Console.ResetColor();
                        PrintWarning("Discord is not running! please run discord then press any button to retry.");
                        Console.ReadKey();
                    }
                }
            }
            
        }
        /// <summary>
        /// Prints a red ERROR label on its own line and resets the colours, so the message itself
        /// uses the console's default colours.
        /// </summary>
        public static void PrintError(string input)
        {
            Console.BackgroundColor = ConsoleColor.Red;
            Console.ForegroundColor = ConsoleColor.Black;
            Console.WriteLine("ERROR");
            Console.ResetColor();
            Console.WriteLine(input);
        }
        /// <summary>
        /// Same layout as PrintError, with a yellow WARNING label above the message.
        /// </summary>
        public static void PrintWarning(string input)
        {
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Yellow;
            Console.WriteLine("WARNING");
            Console.ResetColor();
            Console.WriteLine(input);
        }

        /// <summary>
        /// Unlike the two printers above, this one colours the message itself green and resets the
        /// colours only afterwards.
        /// </summary>
        public static void PrintStatus(string input)
        {
            Console.ForegroundColor = ConsoleColor.Black;
            Console.BackgroundColor = ConsoleColor.Green;
            Console.WriteLine(input);
            Console.ResetColor();
        }
        /// <summary>
        /// Loops until one request succeeds. Each pass builds a new request and reads the cookie
        /// from config, so a cookie typed after a 403 is sent on the retry. The raw body is saved
        /// to results.json and then deserialized into RealResult. Exceptions other than
        /// WebException, such as a JSON parse error, are not caught and leave the method.
        /// </summary>
        public static RealResult RetrieveResults()
        {
            while (true)
            {
                string result = string.Empty;
                string CookieFound = ReadFromConfig("Cookie");
                // The headers and user agent are fixed strings sent with every request. Only the
                // cookie value changes between passes.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://app.splatoon2.nintendo.net/api/results");
                // Lets the response be decompressed automatically, matching the Accept-Encoding
                // header added below.
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                request.Headers.Add(HttpRequestHeader.Cookie, $"iksm_session={CookieFound}");
                request.Host = "app.splatoon2.nintendo.net";
                request.Headers.Add("x-unique-id", "YOUR_UNIQUE_ID");
                request.Headers.Add("x-requested-with", "XMLHttpRequest");
                request.Headers.Add("x-timezone-offset", "0");
                request.UserAgent = "Mozilla/5.0 (Linux; Android 5.1.1; SM-G955N Build/NRD90M) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/39.0.0.0 Mobile Safari/537.36";
                request.Accept = "*";
                request.Referer = "https://app.splatoon2.nintendo.net/home";
                request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip, deflate");
                request.Headers.Add(HttpRequestHeader.AcceptLanguage, "en-US");
                try
                {
                    using (WebResponse response = request.GetResponse())
                    {
                        using (Stream stream = response.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                            {
                                result = reader.ReadToEnd();
                                // The body is saved before parsing, so the file holds the last
                                // response even if deserializing it then fails.
                                File.WriteAllText("results.json", result);
                                return JsonConvert.DeserializeObject<RealResult>(result);
                            }
                        }
                    }
                }
                catch (WebException e)
                {
                    // A 403 status asks for a new cookie; any other error goes to the generic retry
                    // branch below.
                    if ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Forbidden)
                    {
                        request.Abort();
                        PrintWarning("Invalid or missing cookie, please input it again.");
                        // The typed cookie goes straight into config, and the next pass reads it
                        // back from there.
                        CookieFound = Console.ReadLine();
                        WriteToConfig("Cookie", CookieFound);
                    }
                    else
                    {
                        // Any other WebException, including a timeout or a failure with no
                        // response (where the null-conditional yields null), waits for a key and
                        // then retries with the same cookie.
                        request.Abort();
                        PrintWarning("No internet is available, connection timed out, or connection is blocked, press any key to retry connection.");
                        Console.ReadKey();
                    }
                }
            }

        }

        /// <summary>
        /// Makes two requests per pass. The co-op list gives the latest job number from its summary
        /// card, and then that single job is fetched and flattened into RPCSalmonResults. Like
        /// RetrieveResults, it loops until success, prompts for a new cookie on 403 and waits for a
        /// key on other WebExceptions. Both requests share one catch, so a failure in the second
        /// request restarts from the list request.
        /// </summary>
        public static RPCSalmonResults RetrieveSalmons()
        {
            while (true)
            {
                RPCSalmonResults output = new RPCSalmonResults();
                bool isneeded = false;
                // This start value is replaced before it is used, because the second request runs
                // only after isneeded is set by a fully parsed list.
                long jobNumber = long.MaxValue;
                var broadResultJson = String.Empty;
                var singleResultJson = String.Empty;
                string CookieFound = ReadFromConfig("Cookie");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://app.splatoon2.nintendo.net/api/coop_results");
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                request.Headers.Add(HttpRequestHeader.Cookie, $"iksm_session={CookieFound}");
                request.Host = "app.splatoon2.nintendo.net";
                request.Headers.Add("x-unique-id", "YOUR_UNIQUE_ID");
                request.Headers.Add("x-requested-with", "XMLHttpRequest");
                request.Headers.Add("x-timezone-offset", "0");
                request.UserAgent = "Mozilla/5.0 (Linux; Android 5.1.1; SM-G955N Build/NRD90M) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/39.0.0.0 Mobile Safari/537.36";
                request.Accept = "*";
                request.Referer = "https://app.splatoon2.nintendo.net/home";
                request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip, deflate");
                request.Headers.Add(HttpRequestHeader.AcceptLanguage, "en-US");
                try
                {
                    using (WebResponse response = request.GetResponse())
                    {
                        using (Stream stream = response.GetResponseStream())
                        {
                            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                            {
                                broadResultJson = reader.ReadToEnd();
                                File.WriteAllText("BroadSalmonRunResults.json", broadResultJson);
                                var BroadResult = JsonConvert.DeserializeObject<BroadSalmonResultContainer.BroadSalmonResults>(broadResultJson);
                                // Becomes the last path segment of the second request; for
                                // example, job 1234 gives .../coop_results/1234.
                                jobNumber = BroadResult.summary.card.job_num;
                                isneeded = true;
                            }
                        }
                    }

                    // This is true whenever the first block finished, since any exception in that
                    // block leaves the try before reaching here.
                    if (isneeded)
                    {
                        HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create($"https://app.splatoon2.nintendo.net/api/coop_results/{jobNumber}");
                        request2.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                        request2.Headers.Add(HttpRequestHeader.Cookie, $"iksm_session={CookieFound}");
                        request2.Host = "app.splatoon2.nintendo.net";
                        request2.Headers.Add("x-unique-id", "YOUR_UNIQUE_ID");
                        request2.Headers.Add("x-requested-with", "XMLHttpRequest");
                        request2.Headers.Add("x-timezone-offset", "0");
                        request2.UserAgent = "Mozilla/5.0 (Linux; Android 5.1.1; SM-G955N Build/NRD90M) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/39.0.0.0 Mobile Safari/537.36";
                        request2.Accept = "*";
                        request2.Referer = "https://app.splatoon2.nintendo.net/home";
                        request2.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip, deflate");
                        request2.Headers.Add(HttpRequestHeader.AcceptLanguage, "en-US");
                        using (WebResponse response = request2.GetResponse())
                        {
                            using (Stream stream = response.GetResponseStream())
                            {
                                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                                {
                                    singleResultJson = reader.ReadToEnd();
                                    // Numeric keys that open an object are renamed with a leading
                                    // underscore, so "3":{ becomes "_3":{, letting them
                                    // deserialize into the members _3, _6 and so on that are read
                                    // below. Only these nine keys are renamed. The match is on the
                                    // raw text, so it applies wherever that exact pattern appears
                                    // in the body.
                                    singleResultJson = singleResultJson.Replace("\"3\":{", "\"_3\":{");
                                    singleResultJson = singleResultJson.Replace("\"6\":{", "\"_6\":{");
                                    singleResultJson = singleResultJson.Replace("\"13\":{", "\"_13\":{");
                                    singleResultJson = singleResultJson.Replace("\"21\":{", "\"_21\":{");
                                    singleResultJson = singleResultJson.Replace("\"14\":{", "\"_14\":{");
                                    singleResultJson = singleResultJson.Replace("\"12\":{", "\"_12\":{");
                                    singleResultJson = singleResultJson.Replace("\"15\":{", "\"_15\":{");
                                    singleResultJson = singleResultJson.Replace("\"16\":{", "\"_16\":{");
                                    singleResultJson = singleResultJson.Replace("\"9\":{", "\"_9\":{");


                                    // Saved after the renaming, so the file holds the edited JSON
                                    // rather than the raw response.
                                    File.WriteAllText("LastSalmonRunResult.json", singleResultJson);
                                    var SingleResult = JsonConvert.DeserializeObject<SingleSalmonContainer.SingleSalmonResults>(singleResultJson);
                                    output.Cleared = SingleResult.job_result.is_clear;
                                    output.FailureWave = SingleResult.job_result.failure_wave;
                                    output.Weapon1ID = SingleResult.my_result.weapon_list[0].id;
                                    output.Weapon1Name = SingleResult.my_result.weapon_list[0].weapon.name;
                                    // weapon_list entries are read according to the wave reached.
                                    // A clear reads three entries, a failure in wave 3 also reads
                                    // three, a failure in wave 2 reads two, and a failure in wave
                                    // 1 reads only the first. Fields for unread entries keep the
                                    // values RPCSalmonResults starts with.
                                    if (output.Cleared)
                                    {
                                        output.Weapon2ID = SingleResult.my_result.weapon_list[1].id;
                                        output.Weapon2Name = SingleResult.my_result.weapon_list[1].weapon.name;
                                        output.Weapon3ID = SingleResult.my_result.weapon_list[2].id;
                                        output.Weapon3Name = SingleResult.my_result.weapon_list[2].weapon.name;
                                    }
                                    else
                                    {
                                        if (output.FailureWave > 1)
                                        {
                                            output.Weapon2ID = SingleResult.my_result.weapon_list[1].id;
                                            output.Weapon2Name = SingleResult.my_result.weapon_list[1].weapon.name;
                                            if (output.FailureWave > 2)
                                            {
                                                output.Weapon3ID = SingleResult.my_result.weapon_list[2].id;
                                                output.Weapon3Name = SingleResult.my_result.weapon_list[2].weapon.name;
                                            }
                                        }
                                    }
                                    // Each member comes from a boss_kill_counts entry renamed
                                    // above. SplatnetRPC sums all nine for its third co-op page.
                                    output.GoldieKills = SingleResult.my_result.boss_kill_counts._3.count;
                                    output.SteelheadKills = SingleResult.my_result.boss_kill_counts._6.count;
                                    output.FlyfishKills = SingleResult.my_result.boss_kill_counts._9.count;
                                    output.SteelEelKills = SingleResult.my_result.boss_kill_counts._13.count;
                                    output.DrizzlerKills = SingleResult.my_result.boss_kill_counts._21.count;
                                    output.StingerKills = SingleResult.my_result.boss_kill_counts._14.count;
                                    output.ScrapperKills = SingleResult.my_result.boss_kill_counts._12.count;
                                    output.MawsKills = SingleResult.my_result.boss_kill_counts._15.count;
                                    output.GrillerKills = SingleResult.my_result.boss_kill_counts._16.count;
                                    // SplatnetRPC later reads this as Unix seconds to work out how
                                    // many minutes ago the shift was.
                                    output.PlayTime = SingleResult.play_time;
                                    output.PlayerDeathCount = SingleResult.my_result.dead_count;
                                    output.HelpCount = SingleResult.my_result.help_count;
                                    output.MapName = SingleResult.schedule.stage.name;
                                    // Rounds the danger rate down to a whole number, so 161.6
                                    // becomes 161.
                                    output.HazardLevel = (int)Math.Floor(SingleResult.danger_rate);
                                    output.FailureReason = SingleResult.job_result.failure_reason;
                                    output.FailureWave = SingleResult.job_result.failure_wave;
                                    output.EggsCollected = SingleResult.my_result.golden_ikura_num;
                                    return output;
                                }
                            }




                        }
                    }

                }
                catch (WebException e)
                {
                    if ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Forbidden)
                    {
                        request.Abort();
                        PrintWarning("Invalid or missing cookie, please input it again.");
                        CookieFound = Console.ReadLine();
                        WriteToConfig("Cookie", CookieFound);
                    }
                    else
                    {
                        request.Abort();
                        PrintWarning("No internet is available, connection timed out, or connection is blocked, press any key to retry connection.");
                        Console.ReadKey();
                    }
                }
            }

        }

        /// <summary>
        /// Shows one presence page per call. It initializes the native library that matches the
        /// process bitness. It then uses GlobalMode and the ages of the last battle and shift to
        /// choose battles, co-op or nothing, builds the page numbered by Cycle, and sends it if
        /// Discord is still running. Finally it advances Cycle and sleeps 5 seconds. Showing
        /// nothing clears the presence, resets Cycle and sleeps 30 seconds instead.
        /// </summary>
        public static void SplatnetRPC(DiscordRPC.EventHandlers handlers)
        {
            DiscordRPC.RichPresence battlePresence = new DiscordRPC.RichPresence();
            DiscordRPC.RichPresence salmonPresence = new DiscordRPC.RichPresence();
            int lastplayedminutesbattle = 0;
            int lastplayedminutessalmon = 0;
            int usemode = 0; //0 = Battles, 1 = Salmon, 2 = Wait for a game
            // Chooses the x64 or x32 entry points by process bitness, and the same test guards
            // every native call below.
            if (Environment.Is64BitProcess)
            {
                DiscordRPC.Initializex64(clientId, ref handlers, true, null);
            }
            else
            {
                DiscordRPC.Initializex32(clientId, ref handlers, true, null);
            }
            if (GlobalMode == 0)
            {
                // elapsed_time may be null, in which case 180 seconds is assumed. The battle ends
                // at start_time plus that length; for example, a start of 1,000,000 with no length
                // gives 1,000,180, which is then converted to local time.
                int BattleLength = LastMatch.elapsed_time ?? 180;
                DateTime BattleDate = DateTimeOffset.FromUnixTimeSeconds(LastMatch.start_time + BattleLength).DateTime.ToLocalTime();
                TimeSpan BattleTimeSpan = DateTime.Now.Subtract(BattleDate);
                // Counts whole minutes since the battle ended. A span of 1 day, 2 hours, 5 minutes
                // and 40 seconds gives 5 + 120 + 1440 + 0 = 1565. Seconds is always below 60, so
                // that term adds 0.
                lastplayedminutesbattle = BattleTimeSpan.Minutes + (BattleTimeSpan.Hours * 60) + (BattleTimeSpan.Days * 24 * 60) + (BattleTimeSpan.Seconds / 60);

                // PlayTime is used directly as Unix seconds with no length added, which is why the
                // co-op page speaks of when the shift started.
                DateTime SalmonDate = DateTimeOffset.FromUnixTimeSeconds(LastSalmon.PlayTime).DateTime.ToLocalTime();
                TimeSpan SalmonTimeSpan = DateTime.Now.Subtract(SalmonDate);
                lastplayedminutessalmon = (SalmonTimeSpan.Minutes + (SalmonTimeSpan.Hours * 60) + (SalmonTimeSpan.Days * 24 * 60) + (SalmonTimeSpan.Seconds / 60));

                // If both results are older than 30 minutes, nothing is shown; otherwise the newer
                // one wins. For example, co-op at 12 minutes and battle at 45 shows co-op, while a
                // tie such as 20 and 20 shows battles.
                if (lastplayedminutessalmon > 30 && lastplayedminutesbattle > 30)
                {
                    usemode = 2;
                }
                else if (lastplayedminutessalmon < lastplayedminutesbattle)
                {
                    usemode = 1;
                }
                else
                {
                    // battles
                    usemode = 0;
                }

            }
            else if (GlobalMode == 1)
            {
                int BattleLength = LastMatch.elapsed_time ?? 180;
                DateTime BattleDate = DateTimeOffset.FromUnixTimeSeconds(LastMatch.start_time + BattleLength).DateTime.ToLocalTime();
                TimeSpan BattleTimeSpan = DateTime.Now.Subtract(BattleDate);
                lastplayedminutesbattle = BattleTimeSpan.Minutes + (BattleTimeSpan.Hours * 60) + (BattleTimeSpan.Days * 24 * 60) + (BattleTimeSpan.Seconds / 60);
                // The test is strictly below 30, so a battle exactly 30 minutes old already shows
                // nothing here, while Automatic mode would still show it.
                if (lastplayedminutesbattle < 30)
                {
                    usemode = 0;
                }
                else
                {
                    usemode = 2;
                }
            }
            else if (GlobalMode == 2)
            {
                DateTime SalmonDate = DateTimeOffset.FromUnixTimeSeconds(LastSalmon.PlayTime).DateTime.ToLocalTime();
                TimeSpan SalmonTimeSpan = DateTime.Now.Subtract(SalmonDate);
                lastplayedminutessalmon = (SalmonTimeSpan.Minutes + (SalmonTimeSpan.Hours * 60) + (SalmonTimeSpan.Days * 24 * 60) + (SalmonTimeSpan.Seconds / 60));
                // Uses the same strictly-below-30 cut-off as battles-only mode, applied to the
                // co-op shift's age.
                if (lastplayedminutessalmon < 30)
                {
                    usemode = 1;
                }
                else
                {
                    usemode = 2;
                }

            }




            if(usemode == 0)
            {
                // Removes every lowercase "s" in the species text, wherever it occurs, before the
                // text goes into page 3.
                string mainSpecies = LastMatch.player_result.player.player_type.species.Replace("s", "");
                // Page 1 shows the age and team result, page 2 the nickname, weapon and
                // kills/deaths, and page 3 the species and game mode. All three pages use the
                // rule's image and the weapon's icon. A Cycle outside 1 to 3 sends the empty
                // presence created above.
                switch (Cycle)
                {
                    case 1:
                        battlePresence = new DiscordRPC.RichPresence
                        {
                            details = $"Last match played {lastplayedminutesbattle} minutes ago.",
                            state = LastMatch.my_team_result.name,
                            largeImageKey = LastMatch.rule.key,
                            largeImageText = LastMatch.rule.name,
                            smallImageKey = LastMatch.player_result.player.weapon.id,
                            smallImageText = LastMatch.player_result.player.weapon.name
                        };
                        break;
                    case 2:
                        battlePresence = new DiscordRPC.RichPresence
                        {
                            details = $"{LastMatch.player_result.player.nickname} Used {LastMatch.player_result.player.weapon.name}.",
                            state = $"K/D: {LastMatch.player_result.kill_count}/{LastMatch.player_result.death_count}",
                            largeImageKey = LastMatch.rule.key,
                            largeImageText = LastMatch.rule.name,
                            smallImageKey = LastMatch.player_result.player.weapon.id,
                            smallImageText = LastMatch.player_result.player.weapon.name
                        };
                        break;
                    case 3:
                        battlePresence = new DiscordRPC.RichPresence
                        {
                            details = $"Playing as an {mainSpecies}.",
                            state = $"Played a {LastMatch.game_mode.name}.",
                            largeImageKey = LastMatch.rule.key,
                            largeImageText = LastMatch.rule.name,
                            smallImageKey = LastMatch.player_result.player.weapon.id,
                            smallImageText = LastMatch.player_result.player.weapon.name
                        };
                        break;
                }
                // Checked again because Discord may have closed since Main last checked.
                if (Process.GetProcessesByName("Discord").Length >= 1)
                {
                    if (Environment.Is64BitProcess)
                    {
                        DiscordRPC.UpdatePresencex64(ref battlePresence);
                    }
                    else
                    {
                        DiscordRPC.UpdatePresencex32(ref battlePresence);
                    }
                }
                // Three calls make one full rotation of about 15 seconds. Reaching 4 wraps Cycle
                // to 1 and prints a status line.
                Cycle++;
                // Blocks the main thread so each page stays up for 5 seconds.
                Task.Delay(5000).Wait();

                if (Cycle == 4)
                {
                    Cycle = 1;
                    PrintStatus("Rpc cycle complete, restarting cycle.");
                    PrintStatus("Currently on Battles RPC.");
                }




            }
            else if(usemode == 1)
            {
                // Adds up the nine per-boss counts for page 3.
                int TotalBosses = LastSalmon.DrizzlerKills + LastSalmon.GoldieKills + LastSalmon.GrillerKills + LastSalmon.MawsKills + LastSalmon.ScrapperKills + LastSalmon.SteelEelKills + LastSalmon.SteelheadKills + LastSalmon.StingerKills + LastSalmon.FlyfishKills;
                string mapName = "NULL";
                // Maps known stage names to short image keys. Any other name leaves the key as
                // "NULL".
                switch (LastSalmon.MapName)
                {
                    case "Lost Outpost":
                        mapName = "lo";
                        break;
                    case "Marooner's Bay":
                        mapName = "mb";
                        break;
                    case "Ruins of Ark Polaris":
                        mapName = "ap";
                        break;
                    case "Salmonid Smokeyard":
                        mapName = "ss";
                        break;
                    case "Spawning Grounds":
                        mapName = "sg";
                        break;
                }
                // Page 1 shows the age and outcome (cleared, or the failing wave), page 2 eggs,
                // rescues and deaths, and page 3 the boss total and hazard level. Page n shows
                // weapon n, so after a failure in wave 1 or 2, page 2 or 3 uses weapon fields
                // RetrieveSalmons did not set.
                switch (Cycle)
                {
                    case 1:
                        salmonPresence = new DiscordRPC.RichPresence
                        {
                            details = $"Last shift started {lastplayedminutessalmon} minutes ago.",
                            state = LastSalmon.Cleared ? "Completed!" : $"Lasted {LastSalmon.FailureWave} waves...",
                            largeImageKey = mapName,
                            largeImageText = LastSalmon.MapName,
                            smallImageKey = LastSalmon.Weapon1ID,
                            smallImageText = LastSalmon.Weapon1Name
                        };
                        break;
                    case 2:
                        salmonPresence = new DiscordRPC.RichPresence
                        {
                            details = $"Collected {LastSalmon.EggsCollected} eggs",
                            state = $"Saved their teammates {LastSalmon.HelpCount} times & died {LastSalmon.PlayerDeathCount} times",
                            largeImageKey = mapName,
                            largeImageText = LastSalmon.MapName,
                            smallImageKey = LastSalmon.Weapon2ID,
                            smallImageText = LastSalmon.Weapon2Name
                        };
                        break;
                    case 3:
                        salmonPresence = new DiscordRPC.RichPresence
                        {
                            details = $"Splatted {TotalBosses} bosses in total",
                            state = $"Hazard level: {LastSalmon.HazardLevel}",
                            largeImageKey = mapName,
                            largeImageText = LastSalmon.MapName,
                            smallImageKey = LastSalmon.Weapon3ID,
                            smallImageText = LastSalmon.Weapon3Name
                        };
                        break;
                }
                // Checked again because Discord may have closed during this call, just as in the
                // battle branch.
                if (Process.GetProcessesByName("Discord").Length >= 1)
                {
                    if (Environment.Is64BitProcess)
                    {
                        DiscordRPC.UpdatePresencex64(ref salmonPresence);
                    }
                    else
                    {
                        DiscordRPC.UpdatePresencex32(ref salmonPresence);
                    }
                }
                // Advances and wraps the page exactly as the battle branch does. Since Cycle is
                // shared, switching categories mid-rotation continues at the current page number.
                Cycle++;
                Task.Delay(5000).Wait();

                if (Cycle == 4)
                {
                    Cycle = 1;
                    PrintStatus("Rpc cycle complete, restarting cycle.");
                    PrintStatus("Currently on Salmon Run RPC.");
                }

            }
            else if(usemode == 2)
            {
                PrintStatus("Not in game, game will not show.");
                PrintStatus("Currently not using any RPC");
                // Reset so that whichever category shows next starts on its first page.
                Cycle = 1; 
                if (Environment.Is64BitProcess)
                {
                    DiscordRPC.ClearPresencex64();
                }
                else
                {
                    DiscordRPC.ClearPresencex32();
                }
                // Waits 30 seconds before Main's next call recomputes the ages from whatever the
                // timer has pulled since.
                Task.Delay(30000).Wait();
            }

        }
        /// <summary>
        /// Sets the key AddedDefiner to Value in config.txt and keeps all other lines. It reads the
        /// whole file under an exclusive lock, replaces every line whose text before the first
        /// colon equals the key, and appends "key:value" if none matched. It then drops blank lines
        /// and carriage returns, truncates the file and writes it back line by line. For example,
        /// "Cookie:abc" and "Mode:Battles" with ("Mode", "Automatic") become "Cookie:abc" and
        /// "Mode:Automatic".
        /// </summary>
        public static void WriteToConfig(string AddedDefiner, string Value)
        {
            if(File.Exists("config.txt") == false)
            {
                // Seeds a missing file with a Cookie line so that the read below has something to
                // split.
                File.WriteAllText("config.txt", "Cookie:00000");
            }
            int i = 0;
            bool found = false;
            List<string> tempconfigAdd = new List<string>();
            List<string> configAdd = new List<string>();
            // Opened with FileShare.None, so any other attempt to open config.txt fails with an
            // IOException until the Close call below.
            var ConfigObject = new FileStream("config.txt", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
            var InitialOutput = new StreamReader(ConfigObject).ReadToEnd().Split('\n');
            foreach(string original in InitialOutput)
            {
                tempconfigAdd.Add(original);
            }
            foreach (string output in InitialOutput)
            {
                // The key is the text before the first colon with \r removed, compared
                // case-sensitively. Duplicate keys are all replaced, so their values stay equal.
                string parsefile = output.Replace("\r", "").Split(':')[0];
                if (AddedDefiner == parsefile)
                {
                    tempconfigAdd[i] = $"{parsefile}:{Value}";
                    found = true;
                }
                i++;
            }
            if (found == false)
            {
                // Appended only when no line matched. Any blank last entry left by a trailing
                // newline is removed by the cleanup below.
                tempconfigAdd.Add($"{AddedDefiner}:{Value}");
            }
            // Keeps the original order, strips \r from every line and drops empty lines, so the
            // rewritten file has no blank lines.
            foreach (string parser in tempconfigAdd)
            {
                var compareparser = parser.Replace("\r","");
                if(compareparser != "")
                {
                    configAdd.Add(compareparser);
                }
            }
            // The reading stream must be closed before WriteAllText reopens the file; otherwise
            // the exclusive open would make that call fail.
            ConfigObject.Close(); // remove the lock
            File.WriteAllText("config.txt", string.Empty); //clear old file
            var createconfig = new FileStream("config.txt", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
            var streamwriter = new StreamWriter(createconfig);
            foreach(string line in configAdd)
            {
                // WriteLine ends each line with Environment.NewLine, which is \r\n on Windows;
                // both readers strip the \r before matching keys.
                streamwriter.WriteLine(line);
                streamwriter.Flush();
            }
            createconfig.Close();
        }

        /// <summary>
        /// Returns the value from the first line whose key matches, taken as the text between the
        /// first and second colon. If no line matches, it returns the text "ERROR: Nothing Found".
        /// Callers treat that text as an invalid value: Main's mode switch falls through to its
        /// prompt, and the interval conversion throws.
        /// </summary>
        public static string ReadFromConfig(string Definer)
        {
            //File stuff
            if (File.Exists("config.txt") == false)
            {
                // Same seeding as WriteToConfig, so reading before anything was written still
                // finds a file.
                File.WriteAllText("config.txt", "Cookie:00000");
            }
            var ConfigObject = new FileStream("config.txt", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
            string[] seperateconfig = new StreamReader(ConfigObject).ReadToEnd().Split('\n');
            foreach (string seperate in seperateconfig)
            {
                // Strips \r before splitting so that files written with \r\n line endings still
                // match keys exactly.
                string[] parsedcheck = seperate.Replace("\r","").Split(':');
                if (parsedcheck[0] == Definer)
                {
                    // Closed before returning because the exclusive open would otherwise block
                    // later reads and writes.
                    ConfigObject.Close();
                    return parsedcheck[1];

                }
            }
            ConfigObject.Close();
            return "ERROR: Nothing Found";
        }


        /// <summary>
        /// Lets only one IntervalRetrieval run at a time across timer ticks.
        /// </summary>
        private static readonly object RetrievalLock = new object();
        /// <summary>
        /// Runs on a thread-pool thread alongside the main loop. It can prompt on the console
        /// (cookie, retry) while status output is printing. A tick that comes while an earlier pull
        /// is still running, e.g. waiting at such a prompt, is skipped.
        /// </summary>
        public static void IntervalRetrieval(object source, ElapsedEventArgs e)
        {
            // TryEnter returns false at once instead of waiting, so an overlapping tick just
            // returns.
            if (!System.Threading.Monitor.TryEnter(RetrievalLock))
            {
                return;
            }
            try
            {
                // Automatic mode refreshes co-op first and battles second. Each retrieve call
                // blocks until it succeeds, possibly waiting at a console prompt on this thread.
                if(GlobalMode == 0)
                {
                    LastSalmon = RetrieveSalmons();
                    PulledResults = RetrieveResults();
                    // Replaces LastMatch with the newest battle, as Main does at startup, and then
                    // rewrites last_match.json.
                    LastMatch = PulledResults.results[0]; //Set it to the last match played
                    File.WriteAllText("last_match.json", JsonConvert.SerializeObject(LastMatch));
                    Console.WriteLine("Interval time has passed, re-pulled all results.");
                }
                else if(GlobalMode == 1)
                {
                    PulledResults = RetrieveResults();
                    LastMatch = PulledResults.results[0]; //Set it to the last match played
                    File.WriteAllText("last_match.json", JsonConvert.SerializeObject(LastMatch));
                    Console.WriteLine("Interval time has passed, re-pulled battle results.");
                }
                else if(GlobalMode == 2)
                {
                    LastSalmon = RetrieveSalmons();
                    Console.WriteLine("Interval time has passed, re-pulled salmon results.");
                }
            }
            finally
            {
                // Released in finally, so an exception from a retrieve call does not make every
                // later tick skip.
                System.Threading.Monitor.Exit(RetrievalLock);
            }
        }

        /// <summary>
        /// Ready callback passed to the native library; it only prints to the console.
        /// </summary>
        private static void ReadyCallback()
        {
            Console.WriteLine("Ready.");
        }

        private static void DisconnectedCallback(int errorCode, string message)
        {
            Console.WriteLine($"Disconnect {errorCode}: {message}");
        }

        private static void ErrorCallback(int errorCode, string message)
        {
            Console.WriteLine($"Error {errorCode}: {message}");
        }
    }
}
