/*
 * Defines a tree of plain property classes that together describe a battle-results payload, with
 * RealResult as the root holding an array of Result entries, one aggregate Summary and a unique_id
 * string. Each Result nests its mode, rule, stage and team outcomes plus a Player_Result, which
 * nests a Player with gear, skills, rank and weapon. The classes hold no logic or validation, and
 * every member is a public auto-property with a getter and a setter, so callers may fill and read
 * them in any order. Unset references stay null and unset numbers stay 0, so readers must guard
 * nested access such as results[i].player_result.player.weapon.
 */
namespace Splatnet2_Rich_Presence_CSharp
{
    public class RealResult
    {
        /// <summary>
        /// Null until assigned and possibly empty; no code here ties its length to summary.count.
        /// </summary>
        public Result[] results { get; set; }
        public Summary summary { get; set; }
        public string unique_id { get; set; }
    }

    public class Summary
    {
        /// <summary>
        /// Averages are float while the totals are int, and nothing here computes or checks them,
        /// so victory_count plus defeat_count need not equal count, and 6 wins of 10 gives
        /// victory_rate 0.6 only if the filler stores it that way.
        /// </summary>
        public float assist_count_average { get; set; }
        public int count { get; set; }
        public float death_count_average { get; set; }
        public int defeat_count { get; set; }
        public float kill_count_average { get; set; }
        public float special_count_average { get; set; }
        public int victory_count { get; set; }
        public float victory_rate { get; set; }
    }

    public class Result
    {
        /// <summary>
        /// Held as a string, so ordering by it is textual: "100" sorts before "99".
        /// </summary>
        public string battle_number { get; set; }
        /// <summary>
        /// The element type is object, so each entry holds whatever runtime value the filler
        /// supplies, and readers must inspect or cast it.
        /// </summary>
        public object[] crown_players { get; set; }
        /// <summary>
        /// Nullable, so null marks an absent value and stays distinct from 0.
        /// </summary>
        public int? elapsed_time { get; set; }
        /// <summary>
        /// Typed object while the neighbouring estimate_x_power is int?, so code cannot treat the
        /// two estimates as the same numeric type.
        /// </summary>
        public object estimate_gachi_power { get; set; }
        public int? estimate_x_power { get; set; }
        public Game_Mode game_mode { get; set; }
        public int my_team_count { get; set; }
        public My_Team_Result my_team_result { get; set; }
        public int other_team_count { get; set; }
        public Other_Team_Result other_team_result { get; set; }
        /// <summary>
        /// player_rank and star_rank also exist on Player, and no code links the two copies, so
        /// they can disagree.
        /// </summary>
        public int player_rank { get; set; }
        public Player_Result player_result { get; set; }
        public object rank { get; set; }
        public Rule rule { get; set; }
        public Stage stage { get; set; }
        public int star_rank { get; set; }
        /// <summary>
        /// A 32-bit signed int, so no value above 2147483647 can be stored here.
        /// </summary>
        public int start_time { get; set; }
        public string type { get; set; }
        /// <summary>
        /// Uses Udemae1, which has the same members as Udemae on Player but is a separate type, so
        /// moving data between them means assigning each member.
        /// </summary>
        public Udemae1 udemae { get; set; }
        public int weapon_paint_point { get; set; }
        /// <summary>
        /// float? here versus int? for estimate_x_power, so mixing them needs an explicit
        /// conversion and a null check on each.
        /// </summary>
        public float? x_power { get; set; }
    }

    public class Game_Mode
    {
        public string key { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// My_Team_Result and Other_Team_Result share one shape but are distinct types and cannot be
    /// assigned to each other.
    /// </summary>
    public class My_Team_Result
    {
        public string key { get; set; }
        public string name { get; set; }
    }

    public class Other_Team_Result
    {
        public string key { get; set; }
        public string name { get; set; }
    }

    public class Player_Result
    {
        public int assist_count { get; set; }
        public int death_count { get; set; }
        public int game_paint_point { get; set; }
        public int kill_count { get; set; }
        public Player player { get; set; }
        public int sort_score { get; set; }
        public int special_count { get; set; }
    }

    public class Player
    {
        public Clothes clothes { get; set; }
        /// <summary>
        /// Each skills class pairs one main with an array of subs, and each uses its own Main/Sub
        /// types (Main, Main1, Main2 and so on) even though their members match.
        /// </summary>
        public Clothes_Skills clothes_skills { get; set; }
        public Head head { get; set; }
        public Head_Skills head_skills { get; set; }
        public string nickname { get; set; }
        public int player_rank { get; set; }
        public Player_Type player_type { get; set; }
        public string principal_id { get; set; }
        public Shoes shoes { get; set; }
        public Shoes_Skills shoes_skills { get; set; }
        public int star_rank { get; set; }
        public Udemae udemae { get; set; }
        public Weapon weapon { get; set; }
    }

    public class Clothes
    {
        /// <summary>
        /// Clothes uses Brand, which has no frequent_skill, while Head and Shoes use Brand1 and
        /// Brand2, which do, so code reading frequent_skill cannot treat the three brands alike.
        /// </summary>
        public Brand brand { get; set; }
        public string id { get; set; }
        public string image { get; set; }
        public string kind { get; set; }
        public string name { get; set; }
        public int rarity { get; set; }
        public string thumbnail { get; set; }
    }

    public class Brand
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Clothes_Skills
    {
        public Main main { get; set; }
        public Sub[] subs { get; set; }
    }

    public class Main
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Sub
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Head
    {
        public Brand1 brand { get; set; }
        public string id { get; set; }
        public string image { get; set; }
        public string kind { get; set; }
        public string name { get; set; }
        public int rarity { get; set; }
        public string thumbnail { get; set; }
    }

    public class Brand1
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
        public Frequent_Skill frequent_skill { get; set; }
    }

    public class Frequent_Skill
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Head_Skills
    {
        public Main1 main { get; set; }
        public Sub1[] subs { get; set; }
    }

    public class Main1
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Sub1
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Player_Type
    {
        public string species { get; set; }
        public string style { get; set; }
    }

    public class Shoes
    {
        public Brand2 brand { get; set; }
        public string id { get; set; }
        public string image { get; set; }
        public string kind { get; set; }
        public string name { get; set; }
        public int rarity { get; set; }
        public string thumbnail { get; set; }
    }

    public class Brand2
    {
        public Frequent_Skill1 frequent_skill { get; set; }
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Frequent_Skill1
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Shoes_Skills
    {
        public Main2 main { get; set; }
        public Sub2[] subs { get; set; }
    }

    public class Main2
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Sub2
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Udemae
    {
        public bool is_number_reached { get; set; }
        public bool is_x { get; set; }
        public string name { get; set; }
        public int number { get; set; }
        /// <summary>
        /// Typed object, unlike the bool and int members beside it, so readers must check its
        /// runtime type before using it.
        /// </summary>
        public object s_plus_number { get; set; }
    }

    public class Weapon
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
        public Special special { get; set; }
        public Sub3 sub { get; set; }
        public string thumbnail { get; set; }
    }

    public class Special
    {
        public string id { get; set; }
        /// <summary>
        /// Special and Sub3 carry two images, image_a and image_b, where the other classes have a
        /// single image.
        /// </summary>
        public string image_a { get; set; }
        public string image_b { get; set; }
        public string name { get; set; }
    }

    public class Sub3
    {
        public string id { get; set; }
        public string image_a { get; set; }
        public string image_b { get; set; }
        public string name { get; set; }
    }

    public class Rule
    {
        public string key { get; set; }
        /// <summary>
        /// multiline_name sits beside name as a separate string; neither is derived from the other.
        /// </summary>
        public string multiline_name { get; set; }
        public string name { get; set; }
    }

    public class Stage
    {
        public string id { get; set; }
        public string image { get; set; }
        public string name { get; set; }
    }

    public class Udemae1
    {
        public bool is_number_reached { get; set; }
        public bool is_x { get; set; }
        public string name { get; set; }
        public int number { get; set; }
        public object s_plus_number { get; set; }
    }
}
