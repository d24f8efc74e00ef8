/*
 * Runs the game's menus, shop pages, HUD and level flow from one class whose state is almost all
 * static and shared with the other game objects. Init stores the graphics context and creates the
 * game objects. Later Update calls step load_up through font, sprite, model, audio and save
 * loading, then switch gameState to the front page. From then on each Update reads touch, gamepad
 * and tilt input, handles taps and drag-and-drop buying or equipping for the current page, and
 * drives ProcessLevel's wave spawning while playing. Render then draws the 3D scene, a fade
 * overlay, sprites and numbers. Sprites are addressed by eSprites value, so the index arithmetic
 * depends on that enum's order.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;

namespace Rebel
{
    /// <summary>
    /// Combines per-instance input state (drag target, slider anchors, dirty flag, font, atlas)
    /// with many public static fields that hold the game's progress. Init must run before the first
    /// Update. Update must carry load_up past LoadSprites before any page logic reads theSprites,
    /// because until then only the LOADING entry exists.
    /// </summary>
    public class SceneTitle
    {
        /// <summary>
        /// Sizes of the purchase-flag arrays below. LoadSprites creates only 15 powerup icons and
        /// MAX_JUMPSUITS_TO_BUY - 2 = 6 costume icons, so those two arrays hold more entries than
        /// the shop pages display. The cost tables are sized on their own and must have at least as
        /// many entries as the icons that index them.
        /// </summary>
        public const int MAX_POWERUPS_TO_BUY = 20;
        public const int MAX_JUMPSUITS_TO_BUY = 8;
        public const int MAX_LEVELS_TO_BUY = 6;
        public const int MAX_SLOTS_TO_BUY = 3;

        // sprites relating to the gui, and changed indepentantly of the rest of the system ( e.g. 2d not 3d )
        public enum eSprites
        {
            /// <summary>
            /// Each value is also an index into theSprites, and the class relies on the declared
            /// order. Update and Render walk contiguous ranges: POWERUP_DIAMOND_SLOT to
            /// POWERUP_DECOY_3, COSTUME_COSTUME_1 to COSTUME_COSTUME_6, and every member below
            /// HUD_PAUSE for taps. They also subtract a group's first member to get array indices.
            /// Inserting or reordering members moves those ranges and changes the meaning of the
            /// sprite indices kept in selected_power_ups.
            /// </summary>
            POWERUP_DIAMOND_SLOT,

            /// <summary>
            /// Five groups of three tiers, stored as raw values in selected_power_ups, so
            /// POWERUP_ARMOUR_1 is 1. Because POWERUP_DIAMOND_SLOT is 0, the value 0 can mean an
            /// empty slot. Render's tests v &lt; 4 and v &gt; 6 pick out the speed group (values 4
            /// to 6) purely by position. x = value - POWERUP_ARMOUR_1 runs 0 to 14 and indexes
            /// purchased_power_ups and cost_power_ups, so tiers 1, 2 and 3 cost 50, 100 and 200.
            /// </summary>
            POWERUP_ARMOUR_1,
            POWERUP_ARMOUR_2,
            POWERUP_ARMOUR_3,

            POWERUP_SPEED_1,
            POWERUP_SPEED_2,
            POWERUP_SPEED_3,

            POWERUP_GEM_1,
            POWERUP_GEM_2,
            POWERUP_GEM_3,

            POWERUP_SLOWDOWN_1,
            POWERUP_SLOWDOWN_2,
            POWERUP_SLOWDOWN_3,

            POWERUP_DECOY_1,
            POWERUP_DECOY_2,
            POWERUP_DECOY_3,

            /// <summary>
            /// The only sprite that exists before LoadSprites runs in loading step 2. Init creates
            /// it centred on screen and tags it with the LOADING_UP state.
            /// </summary>
            LOADING,

            /// <summary>
            /// The four front-page buttons, handled by the FRONT_PAGE case of Update's newbutt
            /// switch; their labels are the *_TEXT members further down.
            /// </summary>
            FRONTPAGE_PLAY,
            FRONTPAGE_HELP,
            FRONTPAGE_SFX_OPTIONS,
            FRONTPAGE_CONTROL_OPTIONS,

            /// <summary>
            /// Holding page, the hub reached from the front page and after a game. HOLDING_SLOT_1
            /// to HOLDING_SLOT_3 share one case in Update that opens the powerup page.
            /// HOLDING_LEVEL_BUTTON copies the atlas rectangle of the chosen mode button so it
            /// shows the current mode.
            /// </summary>
            HOLDING_PLAY_BUTTON,
            HOLDING_DIAMOND_SLOT,
            HOLDING_SLOT_1,
            HOLDING_SLOT_2,
            HOLDING_SLOT_3,
            HOLDING_COSTUME,
            HOLDING_LEVEL_BUTTON,
            HOLDING_GO_BACK_BUTTON,

            /// <summary>
            /// GAMEMODE_SURVIVAL_BUTTON to GAMEMODE_HIERARCHY_BUTTON map to level_id 0 to 2, and to
            /// indices of purchased_levels and cost_levels, by subtracting
            /// GAMEMODE_SURVIVAL_BUTTON. GAMEMODE_DIAMOND_SLOT comes just before them, so the
            /// touch-down scan from the slot to the last button covers all four. Load step 5 also
            /// builds the current mode's sprite index as level_id + GAMEMODE_SURVIVAL_BUTTON.
            /// </summary>
            GAMEMODE_GO_BACK_BUTTON,
            GAMEMODE_DIAMOND_SLOT,
            GAMEMODE_SURVIVAL_BUTTON,
            GAMEMODE_BLUE_VS_RED_BUTTON,
            GAMEMODE_HIERARCHY_BUTTON,
            GAMEMODE_COSTUME_SLOT,

            /// <summary>
            /// Drop targets for equipping, mapped to selected_power_ups slots 0 to 2. They must
            /// stay consecutive because slot positions are read as POWERUP_SLOT_1 + i.
            /// </summary>
            POWERUP_SLOT_1,
            POWERUP_SLOT_2,
            POWERUP_SLOT_3,
            POWERUP_GO_BACK_BUTTON,

            /// <summary>
            /// COSTUME_COSTUME_1 to COSTUME_COSTUME_6 map to costume_id 0 to 5 by subtracting
            /// COSTUME_COSTUME_1. COSTUME_DIAMOND_SLOT sits just before them so one touch-down
            /// range covers the slot and all six costumes, while COSTUME_COSTUME_SLOT is the drop
            /// target for equipping.
            /// </summary>
            COSTUME_GO_BACK_BUTTON,
            COSTUME_COSTUME_SLOT,
            COSTUME_DIAMOND_SLOT,

            COSTUME_COSTUME_1,
            COSTUME_COSTUME_2,
            COSTUME_COSTUME_3,
            COSTUME_COSTUME_4,
            COSTUME_COSTUME_5,
            COSTUME_COSTUME_6,

            HELP_1_GO_BACK_BUTTON,
            HELP_2_GO_BACK_BUTTON,

            /// <summary>
            /// The SFX and BGM buttons are adjacent so the touch-down loop can span
            /// SFX_OPTIONS_SFX_BUTTON to SFX_OPTIONS_BGM_BUTTON. The tracks listed after them are
            /// never dragged.
            /// </summary>
            SFX_OPTIONS_GO_BACK_BUTTON,
            SFX_OPTIONS_SFX_BUTTON,
            SFX_OPTIONS_BGM_BUTTON,

            SFX_OPTIONS_SFX_SLIDER,
            SFX_OPTIONS_BGM_SLIDER,

            /// <summary>
            /// The four *_BUTTON members form the draggable range scanned on touch-down. Update's
            /// slider code picks their setting by matching sliding_button against them, and the
            /// tilt button falls to the switch's default case. The members after them are tracks,
            /// on/off indicators and the centre button, which is handled as a tap.
            /// </summary>
            CONTROL_OPTIONS_GO_BACK_BUTTON,
            CONTROL_OPTIONS_SCALE_BUTTON,
            CONTROL_OPTIONS_ZONE_BUTTON,
            CONTROL_OPTIONS_TILT_SCALE_BUTTON,
            CONTROL_OPTIONS_TILT_BUTTON,

            CONTROL_OPTIONS_SCALE_SLIDER,
            CONTROL_OPTIONS_ZONE_SLIDER,
            CONTROL_OPTIONS_TILT_SCALE_SLIDER,
            CONTROL_OPTIONS_TILT_ON,
            CONTROL_OPTIONS_TILT_OFF,
            CONTROL_OPTIONS_TILT_SLIDER,
            CONTROL_OPTIONS_TILT_CENTRE,

            GAMEOVER_GO_BACK_BUTTON,
            GAMEOVER_DIAMOND_SLOT,

            PAUSE_RESUME_BUTTON,
            PAUSE_RESTART_BUTTON,
            PAUSE_QUIT_BUTTON,

            /// <summary>
            /// HUD_PAUSE is the boundary for tap detection. Outside play only members below it are
            /// hit-tested; while playing only HUD_PAUSE to HUD_SLOT_3 are, stopping before
            /// HUD_SCORE_PLATE. Render draws HUD_PAUSE through HUD_SCORE_PLATE itself on the
            /// playing page.
            /// </summary>
            HUD_PAUSE,
            HUD_SLOT_1,
            HUD_SLOT_2,
            HUD_SLOT_3,
            HUD_SCORE_PLATE,
            /// <summary>
            /// Fourteen recharge frames cut from consecutive 64-pixel atlas cells. Render picks
            /// HUD_CHARGE_11 minus a progress value from 0 to 11 while a slot recharges, and
            /// HUD_CHARGE_12 or HUD_CHARGE_13 as idle frames, so these must stay consecutive and in
            /// this order.
            /// </summary>
            HUD_CHARGE_00,
            HUD_CHARGE_01,
            HUD_CHARGE_02,
            HUD_CHARGE_03,
            HUD_CHARGE_04,
            HUD_CHARGE_05,
            HUD_CHARGE_06,
            HUD_CHARGE_07,
            HUD_CHARGE_08,
            HUD_CHARGE_09,
            HUD_CHARGE_10,
            HUD_CHARGE_11,
            HUD_CHARGE_12,
            HUD_CHARGE_13,

            /// <summary>
            /// Digit glyphs for 0 to 9; DrawANumber reads digit d as Z0 + d, so the ten members
            /// must stay consecutive.
            /// </summary>
            Z0,
            Z1,
            Z2,
            Z3,
            Z4,
            Z5,
            Z6,
            Z7,
            Z8,
            Z9,

            /// <summary>
            /// Helper sprites that Render draws explicitly at computed positions: price-tag backs
            /// for affordable and unaffordable items, and the glows shown over drop targets while
            /// dragging.
            /// </summary>
            POWERUP_CAN_BUY,
            POWERUP_CANT_BUY,
            STASH_LIGHT,
            SLOT_LIGHT,

            /// <summary>
            /// Small copies of the equipped powerup icons on the holding page. Slot i is
            /// HOLDING_HUD_SLOT_1 + i, and the load step and the equip handler copy the chosen
            /// icon's atlas rectangle into it with SetDrawRect.
            /// </summary>
            HOLDING_HUD_SLOT_1,
            HOLDING_HUD_SLOT_2,
            HOLDING_HUD_SLOT_3,

            HOLDING_CURRENT_COSTUME,
            HOLDING_SCORE_PLATE,
            COSTUME_CURRENT_COSTUME,
            GAMEMODE_SCORE_PLATE_1,
            GAMEOVER_SCORE_PLATE_1,
            GAMEOVER_SCORE_PLATE_2,
            GAMEOVER_BONUS_SLOT,

            /// <summary>
            /// The five powerup pictures and the mode strip on the second help page; the icons are
            /// the first tier of each powerup group.
            /// </summary>
            HELP_2_POWERUP_1,
            HELP_2_POWERUP_2,
            HELP_2_POWERUP_3,
            HELP_2_POWERUP_4,
            HELP_2_POWERUP_5,
            HELP_2_GAMEMODES,

            // ones that might want text on top of them

            FRONTPAGE_PLAY_TEXT,
            FRONTPAGE_HELP_TEXT,
            FRONTPAGE_SFX_OPTIONS_TEXT,
            FRONTPAGE_CONTROL_OPTIONS_TEXT,

            HOLDING_PLAY_TEXT,
            HOLDING_CHANGE_POWERUP_TEXT,
            HOLDING_CHANGE_COSTUME_TEXT,
            HOLDING_CHANGE_LEVEL_TEXT,
            HOLDING_DIAMONDS_TEXT,
            HOLDING_BEST_SCORE_TEXT,

            /// <summary>
            /// Three consecutive mode descriptions at the same position. Render hides all except
            /// GAMEMODE_1_HELP_TEXT + level_id, so their order must match level_id 0 to 2.
            /// </summary>
            GAMEMODE_1_HELP_TEXT,
            GAMEMODE_2_HELP_TEXT,
            GAMEMODE_3_HELP_TEXT,
            GAMEMODE_DIAMONDS_TEXT,
            GAMEMODE_PURCHASE_TEXT,
            GAMEMODE_TITLE_TEXT,

            /// <summary>
            /// The four bonus captions share one position. Each Update sets their alpha to 0 and
            /// then back to 1 only for the caption of the current game_over_sequence stage, so only
            /// the matching one shows.
            /// </summary>
            GAMEOVER_SCORE_TEXT,
            GAMEOVER_SCORE_BONUS_TEXT,
            GAMEOVER_TIME_1_TEXT,
            GAMEOVER_TIME_2_TEXT,
            GAMEOVER_TIME_BONUS_TEXT,
            GAMEOVER_TITLE_TEXT,
            GAMEOVER_DIAMONDS_TEXT,
            GAMEOVER_COLLECTED_TEXT,
            GAMEOVER_TOTAL_BONUS_TEXT,

            POWERUP_DIAMONDS_TEXT,
            POWERUP_ARMOUR_TEXT,
            POWERUP_SPEED_TEXT,
            POWERUP_GEM_TEXT,
            POWERUP_SLOWDOWN_TEXT,
            POWERUP_DECOY_TEXT,
            POWERUP_PURCHASE_TEXT,
            POWERUP_USE_TEXT,
            POWERUP_TITLE_TEXT,

            COSTUME_DIAMONDS_TEXT,
            COSTUME_PURCHASE_TEXT,
            COSTUME_USE_TEXT,
            COSTUME_TITLE_TEXT,

            SFX_OPTIONS_SFX_TEXT,
            SFX_OPTIONS_BGM_TEXT,

            CONTROL_OPTIONS_INPUT_TILT_TEXT,
            CONTROL_OPTIONS_INPUT_ZONE_TEXT,
            CONTROL_OPTIONS_INPUT_SCALE_TEXT,
            CONTROL_OPTIONS_INPUT_TILT_SCALE_TEXT,
            CONTROL_OPTIONS_INPUT_TILT_CENTRE_TEXT,

            HELP_1_TEXT,
            HELP_2_TEXT,

            PAUSE_TITLE_TEXT,
            PAUSE_RESUME_TEXT,
            PAUSE_RESTART_TEXT,
            PAUSE_QUIT_TEXT,

            HUD_POWERUP_USE_TEXT,

            /// <summary>
            /// Size of theSprites and also the "nothing tapped" value of newbutt in Update; it must
            /// stay last.
            /// </summary>
            MAX,
        }

        /// <summary>
        /// One slot per eSprites value, filled through Graphics2D.AddSprite in Init and
        /// LoadSprites. Entries stay null until created, which is why the tap and visibility loops
        /// test for null.
        /// </summary>
        static Sprite[] theSprites = new Sprite[(int)eSprites.MAX];


        public static GraphicsContext graphics = null;	// platform graphics context
        /// <summary>
        /// Shared game objects, created in Init (theModels last) and emptied by CleanLevel between
        /// levels. Being public static, they can be reached without a SceneTitle instance.
        /// </summary>
        public static GameData theModels = null;

        public static player thePlayer = null; // the local player
        public static tanks theTanks = null;
        public static bullets theBullets = null;
        public static debris theDebris = null;

        public static scores theScores = null;
        public static stats theStats = null;

        /// <summary>
        /// Created and loaded in loading step 5. Save is called when leaving a shop or options page
        /// with options_changed set, and always when leaving the game-over page.
        /// </summary>
        public static storage theSaveGame = null;

        /// <summary>
        /// Current page or mode. Update's branches, Render's draw path and each sprite's visibility
        /// all depend on it.
        /// </summary>
        public static eGameState gameState;

        /// <summary>
        /// Index of the sprite being dragged, or -1 for none. While it is set, Update skips new
        /// touch-down hit tests and the shop pages move that sprite with the finger each frame. The
        /// drop is resolved on touch-up, after which it returns to -1.
        /// </summary>
        private int sliding_button = -1;

        private Texture2D atlas_image;
        private Font my_font;

        /// <summary>
        /// Used two ways. On menu pages they hold the dragged sprite's position minus the touch
        /// point taken at touch-down. While playing they are the anchor of the on-screen stick that
        /// movement is measured from.
        /// </summary>
        private float slider_diff_x;
        private float slider_diff_y;

        /// <summary>
        /// Playing-page touch state: 0 for no touch, 1 after a touch-down, 2 once the finger has
        /// moved. Steering uses the touch anchor whenever it is non-zero.
        /// </summary>
        private int touch_started;
        /// <summary>
        /// Dirty flag set by any purchase, equip, mode change or slider move. The go-back handlers
        /// save through theSaveGame only when it is set, then clear it.
        /// </summary>
        private int options_changed;
        /// <summary>
        /// Left ends of the slider tracks, each 4 pixels in from the track sprite. Settings convert
        /// to button X and back relative to these: x1 for the audio sliders, x2 for the three
        /// control sliders, x3 for the tilt toggle.
        /// </summary>
        private float slider_start_x1, slider_start_x2, slider_start_x3;

        /// <summary>
        /// cur_level is the wave script ProcessLevel runs on every playing frame. cur_island is the
        /// script StartLevel runs once when a level begins. cur_island_id stays -1 until the first
        /// StartLevel picks one.
        /// </summary>
        public static leveldata[] cur_level = mikelevelbits.level_survival;
        public static leveldata[] cur_island = null;
        public static int cur_island_id = (-1);

        /// <summary>
        /// game_time grows by dT while playing and can be set back by a BLANK_LOOP entry in
        /// ProcessLevel. stop_time counts the seconds after capture until GameOver.
        /// </summary>
        public static float game_time = 0;
        public static float stop_time = 0;

        /// <summary>
        /// 0 during normal play. When it becomes 1, the playing branch moves it to 2, calls
        /// thePlayer.Captured and starts a 3.5-second stop_time countdown to GameOver; input,
        /// spawning and the game_time count stop from then on.
        /// </summary>
        public static int recaptured = 0;
        /// <summary>
        /// Set from an entry's total_items_cap plus the loop count when a wave starts. Timed spawns
        /// go ahead only while tanks.active_tanks_3 is below total_capi * 3.
        /// </summary>
        public static int total_capi = 0;

        /// <summary>
        /// wave_id is the highest wave started, reset to -1 by StartLevel. wave_loop_f counts
        /// BLANK_LOOP rewinds. wave_num_f = wave_id + wave_loop_f - 1 is subtracted from each
        /// entry's start_rate. wave_time is the seconds since the last spawn.
        /// </summary>
        public static int wave_id = 0;
        public static float wave_num_f = 0;
        public static float wave_loop_f = 0;
        public static float wave_rate_f = 1;
        public static float wave_time = 0;

        /// <summary>
        /// gem_time grows while playing, and ProcessLevel spawns a gem and resets it once it
        /// exceeds next_gem_time. gem_posn is a shared scratch vector: it is passed as the spawn
        /// position argument and moved for the game-over stash effect.
        /// </summary>
        public static float gem_time = 0;
        public static float next_gem_time = 10;
        public static Vector3 gem_posn = Vector3.Zero;


        /// <summary>
        /// The state seen at the end of the last non-loading Update. When gameState differs from
        /// it, Update plays a transition sound and sets up theStats for the new page.
        /// </summary>
        public static eGameState lastgameState = eGameState.LOADING_UP;

        /// <summary>
        /// level_id (0 to 2) is the mode chosen on the mode page. StartLevel maps it to gameMode
        /// and cur_level, and it also indexes scores.best_scores.
        /// </summary>
        public static eGameMode gameMode = eGameMode.SURVIVAL;
        public static int level_id = 0;

        /// <summary>
        /// The three equip slots. Each holds the eSprites index of a powerup icon (1 to 15), or 0
        /// for empty, which is why the code tests "&gt; 0".
        /// </summary>
        public static int[] selected_power_ups = new int[3];
        /// <summary>
        /// Ownership flags, 0 or 1, indexed like the matching cost arrays. ClearPowerups marks
        /// costume 0 and level 0 as owned.
        /// </summary>
        public static int[] purchased_power_ups = new int[SceneTitle.MAX_POWERUPS_TO_BUY];
        public static int[] purchased_jumpsuits = new int[SceneTitle.MAX_JUMPSUITS_TO_BUY];
        public static int[] purchased_levels = new int[SceneTitle.MAX_LEVELS_TO_BUY];
        public static int[] purchased_slots = new int[SceneTitle.MAX_SLOTS_TO_BUY];

        /// <summary>
        /// Prices in gems, compared against total_gems and deducted on purchase. Index 0 of
        /// cost_jumpsuits and cost_levels is 0, matching the items owned from the start.
        /// </summary>
        public static int[] cost_power_ups = new int[] {50,100,200,50,100,200,50,100,200,50,100,200,50,100,200,50,100,200,50,100,200,50,100,200 };
        public static int[] cost_jumpsuits = new int[] { 0,50,50,50,50,50,50,50,50,50,50,50 };
        public static int[] cost_levels = new int[] { 0, 200, 200, 200 };
        public static int[] cost_slots = new int[] { 0, 100, 100, 100 };
        public static int firing_team = 9;
        public static int firing_flag = 0;

        /// <summary>
        /// done_wave_0_b is raised when ProcessLevel starts a wave-0 entry, and after that
        /// ProcessLevel call the playing branch copies it into done_wave_0_a. A wave-0 entry leaves
        /// wave_id at -1, so without this gate it would count as a new wave and force a spawn on
        /// every call.
        /// </summary>
        public static int done_wave_0_a = 0; // run once
        public static int done_wave_0_b = 0; // run once

        /// <summary>
        /// update_dT is the last frame time in seconds, which Render uses for the gem counter.
        /// step_time is dT * 0.33; for example 0.0167 s gives about 0.0055. The paused page sets it
        /// to 0.
        /// </summary>
        public static float update_dT = 0;
        public static float step_time = 0;
        /// <summary>
        /// fader is the alpha of Render's black overlay, from 0 to 255. fade_in_out 1 makes Render
        /// lower fader by 6 each frame. fade_in_out 2 holds fader where it is, which is how the
        /// pause page keeps a fixed dim.
        /// </summary>
        public static int fader = 0;
        public static int fade_in_out = 0;
        /// <summary>
        /// Loading step counter, advanced once per Update while gameState is LOADING_UP.
        /// </summary>
        public static int load_up = 0;
        /// <summary>
        /// draw_total_gems is the gem total shown on screen. Render moves it down toward total_gems
        /// every 0.01 seconds tracked by draw_total_gems_timer, so spending shows as a countdown.
        /// </summary>
        public static float draw_total_gems_timer = 0;
        public static int draw_total_gems = 0;
        public static int total_gems = 0;
        public static int costume_id = 0;
        /// <summary>
        /// Bonuses worked out by GameOver, then paid into total_gems step by step during the
        /// game-over sequence. total_bonus_gems keeps the sum for the final display.
        /// </summary>
        public static int score_bonus_gems = 0;
        public static int time_bonus_gems = 0;
        public static int total_bonus_gems = 0;
        /// <summary>
        /// 0 until the first Play or Help tap. Play on the first visit stores 2 and shows the help
        /// pages, so HELP_2's back button goes on to the holding page; Help stores 1, so it returns
        /// to the front page.
        /// </summary>
        public static int done_first_time_page = 0;
        /// <summary>
        /// Index of a mode bought on the mode page. The next island choice in StartLevel uses it
        /// once (values 1 or 2) and then clears it.
        /// </summary>
        public static int just_bought_island = 0;
        /// <summary>
        /// Render shows the in-game powerup hint while this is 0 and a slot holds one of the
        /// powerups that draw the stash frame.
        /// </summary>
        public static int done_tapped_powerup = 0;
        /// <summary>
        /// Stage and stage timer of the game-over reveal run by Update's GAMEOVER_PAGE case.
        /// GameOver resets both.
        /// </summary>
        public static int game_over_sequence = 0;
        public static float game_over_timer = 0;
        /// <summary>
        /// Reset to 0 by Update on each page change. Render raises it by 0.06 per call up to 1, so
        /// it reaches full after 17 calls, and uses it for the price-tag alpha.
        /// </summary>
        public static float page_change_alpha = 0;
	
        // constructor
        public SceneTitle()
        {

	    }

        // destructor
        ~SceneTitle()
        {
	
        }

        // Called once when app is created
        public bool Init( GraphicsContext graphicsContext )
        {
            // store graphics context
            graphics = graphicsContext;

            // Initialise projection matrix
            GameData.matProjection = Matrix4.Perspective(
                FMath.Radians(30.0f), graphics.Screen.AspectRatio,       // FOV angle, aspect ratio
                1.0f, 1000000.0f);		// clip planes

            // Sets the language before any text sprite is built in LoadSprites. ClearPowerups then
            // puts ownership and selection at their defaults before the loading steps run.
            textdefs.SetLanguage();
            ClearPowerups();

            // create our objects
            thePlayer = new player();
            theTanks = new tanks();
            theBullets = new bullets();
            theDebris = new debris();

            theScores = new scores();
            theStats = new stats();

            // load_up starts at 0, and Update's step 0 does nothing, so the first Update only
            // advances the counter while the loading sprite is shown.
            gameState = eGameState.LOADING_UP;
            load_up = 0;

            // Every sprite references this one atlas texture. Term disposes it.
            atlas_image = new Texture2D("/Application/data/z_atlas.png", false);

            // w is passed as the y and h as the x position, centring the 128-pixel loading sprite.
            // On a 960 by 544 screen: x = 480 - 64 = 416, y = 272 - 64 = 208.
            int w = graphics.Screen.Height / 2 - ( 128 / 2 );
            int h = graphics.Screen.Width / 2 - (128 / 2);
            theSprites[(int)eSprites.LOADING] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 512, 128, 128, h, w, (int)eGameState.LOADING_UP));

            // Only constructed here; its Init runs later in loading step 3.
            theModels = new GameData();

            return true;
        }

        /// <summary>
        /// Puts the shop back to a fresh state: no powerups equipped or owned, only costume 0 and
        /// level 0 owned, and costume 0 worn. purchased_slots and total_gems are not changed.
        /// </summary>
        public static void ClearPowerups()
        {
            for (int ii=0;ii<3;ii++)
            {
                selected_power_ups[ii] = 0;
            }
            for (int ii=0;ii<MAX_POWERUPS_TO_BUY;ii++)
            {
                purchased_power_ups[ii] = 0;
            }
            purchased_jumpsuits[0] = 1;
            for (int ii=1;ii<MAX_JUMPSUITS_TO_BUY;ii++)
            {
                purchased_jumpsuits[ii] = 0;
            }
            costume_id = 0;
            purchased_levels[0] = 1;
            for (int ii=1;ii<MAX_LEVELS_TO_BUY;ii++)
            {
                purchased_levels[ii] = 0;
            }
        }

        /// <summary>
        /// Builds every menu, HUD and number sprite in one pass, each with an atlas rectangle, a
        /// screen position and the eGameState it belongs to. It uses my_font, so it must run after
        /// loading step 1. Step 5 copies atlas rectangles between these sprites, so this must run
        /// before it. Layout is driven by a few cursors (its_x, its_y, right_x, the_other_width)
        /// that carry over from section to section, so moving one block can shift later ones.
        /// </summary>
        public void LoadSprites()
        {
            int iny = graphics.Screen.Height;
            int ihalf_width = 0;
            int y_offset = 0;
            int x_offset = 0;
            int circle_size = 96;

            // Screens shorter than 512 pixels shift rows up 30 pixels and the left column right
            // 24. On screens 720 or more high, the bottom edge and left inset come from
            // Graphics2D.input_y_height and input_x_offset instead.
            if (graphics.Screen.Height < 512)
            {
                y_offset = -30;
                x_offset = 24;
            }
            if (graphics.Screen.Height >= 720)
            {
                iny = (int)Graphics2D.input_y_height;
                ihalf_width = (int)Graphics2D.input_x_offset - 64;
            }

            int i;
            int the_width = 210;
            // A 128-high button at iny - 128 sits flush with the bottom of the usable area, at the
            // left inset. All pages' back buttons share this spot.
            int its_y = iny - 128;
            int its_x = ihalf_width;

            theSprites[(int)eSprites.HOLDING_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 0, 128, 128, its_x, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.GAMEMODE_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 0, 128, 128, its_x, its_y, (int)eGameState.GAMEMODE_PAGE));
            theSprites[(int)eSprites.POWERUP_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 0, 128, 128, its_x, its_y, (int)eGameState.POWERUP_PAGE));
            theSprites[(int)eSprites.COSTUME_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 0, 128, 128, its_x, its_y, (int)eGameState.COSTUME_PAGE));
            theSprites[(int)eSprites.SFX_OPTIONS_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 0, 128, 128, its_x, its_y, (int)eGameState.SFX_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 0, 128, 128, its_x, its_y, (int)eGameState.CONTROL_OPTIONS_PAGE));

            theSprites[(int)eSprites.GAMEOVER_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 0, 128, 128, its_x, its_y, (int)eGameState.GAMEOVER_PAGE));
            theSprites[(int)eSprites.HELP_1_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 0, 128, 128, its_x, its_y, (int)eGameState.HELP_1_PAGE));
            theSprites[(int)eSprites.HELP_2_GO_BACK_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 0, 128, 128, its_x, its_y, (int)eGameState.HELP_2_PAGE));

            // Centres a row of four 128-wide buttons spaced 210 apart. The row spans 3 * 210 + 128
            // = 758 pixels, and the_width / 2 + 64 + the_width = 379 is half of that. On a
            // 960-wide screen its_x = 480 - 379 = 101, giving buttons at 101, 311, 521 and 731.
            its_x = graphics.Screen.Width / 2 - 64 - the_width - the_width / 2;
            its_y = 300 + y_offset;

            theSprites[(int)eSprites.FRONTPAGE_PLAY] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 0, 128, 128, its_x, its_y, (int)eGameState.FRONT_PAGE));
            theSprites[(int)eSprites.FRONTPAGE_HELP] = Graphics2D.AddSprite(new Sprite(atlas_image, 128, 0, 128, 128, its_x + the_width * 1, its_y, (int)eGameState.FRONT_PAGE));
            theSprites[(int)eSprites.FRONTPAGE_SFX_OPTIONS] = Graphics2D.AddSprite(new Sprite(atlas_image, 256, 0, 128, 128, its_x + the_width * 2, its_y, (int)eGameState.FRONT_PAGE));
            theSprites[(int)eSprites.FRONTPAGE_CONTROL_OPTIONS] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 384, 128, 128, its_x + the_width * 3, its_y, (int)eGameState.FRONT_PAGE));

            // Labels sit at each button's horizontal middle (+64) and just below its 128-pixel
            // height (+132).
            its_x += 64;
            its_y += 132;
            theSprites[(int)eSprites.FRONTPAGE_PLAY_TEXT] = Graphics2D.AddSprite(etext.PLAY, 0xff000000, my_font, its_x, its_y, (int)eGameState.FRONT_PAGE, -1);
            theSprites[(int)eSprites.FRONTPAGE_HELP_TEXT] = Graphics2D.AddSprite(etext.HELP, 0xff000000, my_font, its_x + the_width * 1, its_y, (int)eGameState.FRONT_PAGE, -1);
            theSprites[(int)eSprites.FRONTPAGE_SFX_OPTIONS_TEXT] = Graphics2D.AddSprite(etext.SFX_OPTIONS, 0xff000000, my_font, its_x + the_width * 2, its_y, (int)eGameState.FRONT_PAGE, -1);
            theSprites[(int)eSprites.FRONTPAGE_CONTROL_OPTIONS_TEXT] = Graphics2D.AddSprite(etext.CONTROL_OPTIONS, 0xff000000, my_font, its_x + the_width * 3, its_y, (int)eGameState.FRONT_PAGE, -1);

            // its_x goes back to the row's left edge plus x_offset. Diamond slots on the shop
            // pages sit 256 pixels to its right, at the_other_width.
            its_x -= 64;
            its_x += x_offset;

            int the_other_width = 256 + its_x;

            its_y = 30;
            theSprites[(int)eSprites.HOLDING_PLAY_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 0, 128, 128, its_x, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_PLAY_TEXT] = Graphics2D.AddSprite(etext.PLAY, 0xff000000, my_font, its_x + 64, its_y + 132, (int)eGameState.HOLDING_PAGE, -1);
            theSprites[(int)eSprites.HOLDING_DIAMOND_SLOT] = Graphics2D.AddSprite(new Sprite(atlas_image, 768, 0, 128, 128, the_other_width, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_DIAMONDS_TEXT] = Graphics2D.AddSprite(etext.DIAMONDS, 0xff000000, my_font, the_other_width + 64, its_y + 132, (int)eGameState.HOLDING_PAGE, -1);
            // right_x = its_x + 630 - 128 - x_offset, and its_x already includes x_offset, so the
            // right column does not move when x_offset changes. With its_x 101 and no offset,
            // right_x is 603.
            int right_x = its_x + the_width * 3 - 128 - x_offset;
            theSprites[(int)eSprites.HOLDING_LEVEL_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 640, 256, 128, right_x, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_CHANGE_LEVEL_TEXT] = Graphics2D.AddSprite(etext.LEVEL_CHANGE, 0xff000000, my_font, right_x + 128, its_y + 132, (int)eGameState.HOLDING_PAGE, -1);

            its_y = 230 + y_offset;
            // Three 128-pixel slots side by side, each with a 64-pixel icon overlay at +32 that
            // centres it ((128 - 64) / 2).
            theSprites[(int)eSprites.HOLDING_SLOT_1] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 0, 128, 128, its_x, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_HUD_SLOT_1] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 256, 64, 64, its_x + 32, its_y + 32, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_SLOT_2] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 0, 128, 128, its_x + 128, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_HUD_SLOT_2] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 256, 64, 64, its_x + 128 + 32, its_y + 32, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_SLOT_3] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 0, 128, 128, its_x + 256, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_HUD_SLOT_3] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 256, 64, 64, its_x + 256 + 32, its_y + 32, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_CHANGE_POWERUP_TEXT] = Graphics2D.AddSprite(etext.POWERUP_CHANGE, 0xff000000, my_font, its_x + 128 + 64, its_y + 132, (int)eGameState.HOLDING_PAGE, -1);
            // The costume button and its icon overlay sit 64 and 32 pixels left of the_temp, which
            // is also where the costume label goes.
            int the_temp = its_x + the_width * 3 - x_offset;
            theSprites[(int)eSprites.HOLDING_COSTUME] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 0, 128, 128, the_temp-64, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_CHANGE_COSTUME_TEXT] = Graphics2D.AddSprite(etext.JUMPSUIT_CHANGE, 0xff000000, my_font, the_temp, its_y + 132, (int)eGameState.HOLDING_PAGE, -1);
            theSprites[(int)eSprites.HOLDING_CURRENT_COSTUME] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 256, 64, 64, the_temp - 32, its_y + 32, (int)eGameState.HOLDING_PAGE));

            its_y = 430 + y_offset;
            // Score plate cut from the atlas at x = circle_size + 64 with width 320 - circle_size;
            // with circle_size 96 that is x 160, width 224. The same cut is used for every score
            // plate.
            theSprites[(int)eSprites.HOLDING_SCORE_PLATE] = Graphics2D.AddSprite(new Sprite(atlas_image, circle_size+64, 960, 320-circle_size, 64, right_x + circle_size/2 - 64, its_y, (int)eGameState.HOLDING_PAGE));
            theSprites[(int)eSprites.HOLDING_BEST_SCORE_TEXT] = Graphics2D.AddSprite(etext.BEST_SCORE, 0xff000000, my_font, right_x + circle_size / 2-80, its_y + 20, (int)eGameState.HOLDING_PAGE, -2);

            its_y = 30;
            theSprites[(int)eSprites.GAMEMODE_DIAMOND_SLOT] = Graphics2D.AddSprite(new Sprite(atlas_image, 768, 0, 128, 128, the_other_width, its_y, (int)eGameState.GAMEMODE_PAGE));
            theSprites[(int)eSprites.GAMEMODE_DIAMONDS_TEXT] = Graphics2D.AddSprite(etext.DIAMONDS, 0xff000000, my_font, the_other_width + 64, its_y + 132, (int)eGameState.GAMEMODE_PAGE, -1);
            theSprites[(int)eSprites.GAMEMODE_PURCHASE_TEXT] = Graphics2D.AddSprite(etext.LEVEL_PURCHASE, 0xff000000, my_font, the_other_width - 256, its_y + 30, (int)eGameState.GAMEMODE_PAGE, 256);
            theSprites[(int)eSprites.GAMEMODE_TITLE_TEXT] = Graphics2D.AddSprite(etext.LEVEL_TITLE, 0xff000000, my_font, right_x + 128, its_y + 30 + y_offset, (int)eGameState.GAMEMODE_PAGE, -1);

            its_y = 230 + y_offset;
            // Mode descriptions start 96 pixels right of the left column, and the mode picture and
            // best-score plate are offset from that point.
            the_temp = its_x + 64 + 32;
            theSprites[(int)eSprites.GAMEMODE_1_HELP_TEXT] = Graphics2D.AddSprite(etext.SURVIVAL_HELP, 0xff000000, my_font, the_temp, its_y + 132, (int)eGameState.GAMEMODE_PAGE, 368);
            theSprites[(int)eSprites.GAMEMODE_2_HELP_TEXT] = Graphics2D.AddSprite(etext.BLUE_VS_RED_HELP, 0xff000000, my_font, the_temp, its_y + 132, (int)eGameState.GAMEMODE_PAGE, 368);
            theSprites[(int)eSprites.GAMEMODE_3_HELP_TEXT] = Graphics2D.AddSprite(etext.TWO_TURRETS_HELP, 0xff000000, my_font, the_temp, its_y + 132, (int)eGameState.GAMEMODE_PAGE, 368);
            theSprites[(int)eSprites.GAMEMODE_COSTUME_SLOT] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 640, 256, 128, the_temp + 32, its_y, (int)eGameState.GAMEMODE_PAGE));
            theSprites[(int)eSprites.GAMEMODE_SCORE_PLATE_1] = Graphics2D.AddSprite(new Sprite(atlas_image, circle_size+64, 960, 320-circle_size, 64, the_temp + circle_size/2, its_y + 208, (int)eGameState.GAMEMODE_PAGE));

            // The three mode buttons stack in the right column, 140 pixels apart.
            its_y = 90 + y_offset;
            int the_gap_y = 140;
            theSprites[(int)eSprites.GAMEMODE_SURVIVAL_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 256, 640, 256, 128, right_x, its_y, (int)eGameState.GAMEMODE_PAGE));
            theSprites[(int)eSprites.GAMEMODE_BLUE_VS_RED_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 640, 256, 128, right_x, its_y+the_gap_y, (int)eGameState.GAMEMODE_PAGE));
            theSprites[(int)eSprites.GAMEMODE_HIERARCHY_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 768, 640, 256, 128, right_x, its_y+the_gap_y*2, (int)eGameState.GAMEMODE_PAGE));

            its_y = 30;
            theSprites[(int)eSprites.POWERUP_DIAMOND_SLOT] = Graphics2D.AddSprite(new Sprite(atlas_image, 768, 0, 128, 128, the_other_width, its_y, (int)eGameState.POWERUP_PAGE));
            theSprites[(int)eSprites.POWERUP_DIAMONDS_TEXT] = Graphics2D.AddSprite(etext.DIAMONDS, 0xff000000, my_font, the_other_width + 64, its_y + 132, (int)eGameState.POWERUP_PAGE, -1);

            theSprites[(int)eSprites.POWERUP_PURCHASE_TEXT] = Graphics2D.AddSprite(etext.POWERUP_PURCHASE, 0xff000000, my_font, the_other_width - 256, its_y + 30, (int)eGameState.POWERUP_PAGE, 256);
            theSprites[(int)eSprites.POWERUP_TITLE_TEXT] = Graphics2D.AddSprite(etext.POWERUP_TITLE, 0xff000000, my_font, right_x + 128, its_y + y_offset, (int)eGameState.POWERUP_PAGE, -1);

            its_y = 230 + y_offset;
            theSprites[(int)eSprites.POWERUP_SLOT_1] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 0, 128, 128, its_x, its_y, (int)eGameState.POWERUP_PAGE));
            theSprites[(int)eSprites.POWERUP_SLOT_2] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 0, 128, 128, its_x + 128, its_y, (int)eGameState.POWERUP_PAGE));
            theSprites[(int)eSprites.POWERUP_SLOT_3] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 0, 128, 128, its_x + 256, its_y, (int)eGameState.POWERUP_PAGE));
            theSprites[(int)eSprites.POWERUP_USE_TEXT]=Graphics2D.AddSprite(etext.POWERUP_USE_IN_SLOT, 0xff000000, my_font, its_x + 64 + 32, its_y + 132, (int)eGameState.POWERUP_PAGE, 300);

            // Five text rows, one per powerup group, 90 pixels apart. Each row's icons are placed
            // 22 pixels lower by the loop below.
            int x1 = right_x + 20;
            its_y = 60+y_offset+y_offset/3;
            the_gap_y = 90;
            theSprites[(int)eSprites.POWERUP_ARMOUR_TEXT] = Graphics2D.AddSprite(etext.POWERUP_ARMOUR, 0xff000000, my_font, x1, its_y, (int)eGameState.POWERUP_PAGE,0);
            theSprites[(int)eSprites.POWERUP_SPEED_TEXT] = Graphics2D.AddSprite(etext.POWERUP_SPEED, 0xff000000, my_font, x1, its_y + the_gap_y, (int)eGameState.POWERUP_PAGE, 0);
            theSprites[(int)eSprites.POWERUP_GEM_TEXT] = Graphics2D.AddSprite(etext.POWERUP_GEM, 0xff000000, my_font, x1, its_y + the_gap_y * 2, (int)eGameState.POWERUP_PAGE, 0);
            theSprites[(int)eSprites.POWERUP_SLOWDOWN_TEXT] = Graphics2D.AddSprite(etext.POWERUP_SLOWDOWN, 0xff000000, my_font, x1, its_y + the_gap_y * 3, (int)eGameState.POWERUP_PAGE, 0);
            theSprites[(int)eSprites.POWERUP_DECOY_TEXT] = Graphics2D.AddSprite(etext.POWERUP_DECOY, 0xff000000, my_font, x1, its_y + the_gap_y * 4, (int)eGameState.POWERUP_PAGE, 0);

            // Creates the 15 powerup icons in enum order, reading atlas cells left to right from
            // (0, 128) and wrapping to the next 64-pixel row at x = 1024. Three icons go per
            // screen row, 90 pixels apart, lining up with the group labels.
            int x2 = 0;
            int y2 = 128;
            int k = (int)eSprites.POWERUP_ARMOUR_1;
            int j = 0;

            x1 = right_x;

            its_y += 22;
            for (i = 0; i < 15; i++)
            {
                theSprites[k] = Graphics2D.AddSprite(new Sprite(atlas_image, x2, y2, 64, 64, x1, its_y, (int)eGameState.POWERUP_PAGE));
                x2 += 64;
                if (x2 >= 1024)
                {
                    x2 = 0;
                    y2 += 64;
                }
                x1 += 90;
                k++;
                j++;
                if (j >= 3)
                {
                    j = 0;
                    x1 = right_x;
                    its_y += the_gap_y;
                }
            }

            // Costume page header: diamond slot, purchase hint and title, placed the same way as
            // on the powerup page.
            its_y = 30;
            theSprites[(int)eSprites.COSTUME_DIAMOND_SLOT] = Graphics2D.AddSprite(new Sprite(atlas_image, 768, 0, 128, 128, the_other_width, its_y, (int)eGameState.COSTUME_PAGE));
            theSprites[(int)eSprites.COSTUME_DIAMONDS_TEXT] = Graphics2D.AddSprite(etext.DIAMONDS, 0xff000000, my_font, the_other_width + 64, its_y + 132, (int)eGameState.COSTUME_PAGE, -1);

            theSprites[(int)eSprites.COSTUME_PURCHASE_TEXT] = Graphics2D.AddSprite(etext.JUMPSUIT_PURCHASE, 0xff000000, my_font, the_other_width - 256, its_y + 30, (int)eGameState.COSTUME_PAGE, 256);
            theSprites[(int)eSprites.COSTUME_TITLE_TEXT] = Graphics2D.AddSprite(etext.JUMPSUIT_TITLE, 0xff000000, my_font, right_x + 96, its_y + 30 + y_offset, (int)eGameState.COSTUME_PAGE, -1);

            its_y = 230 + y_offset;
            theSprites[(int)eSprites.COSTUME_COSTUME_SLOT] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 0, 128, 128, its_x+128, its_y, (int)eGameState.COSTUME_PAGE));
            theSprites[(int)eSprites.COSTUME_USE_TEXT] = Graphics2D.AddSprite(etext.JUMPSUIT_USE_IN_SLOT, 0xff000000, my_font, its_x + 64 + 32, its_y + 132, (int)eGameState.COSTUME_PAGE, 300);
            theSprites[(int)eSprites.COSTUME_CURRENT_COSTUME] = Graphics2D.AddSprite(new Sprite(atlas_image, 896, 256, 64, 64, its_x + 128 + 32, its_y + 32, (int)eGameState.COSTUME_PAGE));

            // Creates MAX_JUMPSUITS_TO_BUY - 2 = 6 costume icons from atlas row 192, two per
            // screen row, 128 pixels apart horizontally and 120 vertically.
            its_y = 120 + y_offset;
            the_gap_y = 120;
            x2 = 0;
            y2 = 192;
            k = (int)eSprites.COSTUME_COSTUME_1;
            j = 0;

            x1 = right_x;
            for (i = 0; i < SceneTitle.MAX_JUMPSUITS_TO_BUY-2; i++)
            {
                theSprites[k] = Graphics2D.AddSprite(new Sprite(atlas_image, x2, y2, 64, 64, x1, its_y, (int)eGameState.COSTUME_PAGE));
                x2 += 64;
                if (x2 >= 1024)
                {
                    x2 = 0;
                    y2 += 64;
                }
                x1 += 128;
                k++;
                j++;
                if (j >= 2)
                {
                    j = 0;
                    x1 = right_x;
                    its_y += the_gap_y;
                }
            }

            // Help text is placed 128 pixels into an 800-pixel-wide area centred on the screen.
            its_y = 30+y_offset/2;
            x1 = (graphics.Screen.Width - 800) / 2;
            x1 += 128;
            theSprites[(int)eSprites.HELP_1_TEXT] = Graphics2D.AddSprite(etext.HELP_1_TEXT, 0xff000000, my_font, x1, its_y, (int)eGameState.HELP_1_PAGE, 672);
            theSprites[(int)eSprites.HELP_2_TEXT] = Graphics2D.AddSprite(etext.HELP_2_TEXT, 0xff000000, my_font, x1, its_y, (int)eGameState.HELP_2_PAGE, 672);
            // The 512-wide mode strip is centred 48 pixels right of the screen middle. The powerup
            // icons below start from its left edge.
            x1 = graphics.Screen.Width / 2 + 48 - 512 / 2;
            its_y = 330;
            theSprites[(int)eSprites.HELP_2_GAMEMODES] = Graphics2D.AddSprite(new Sprite(atlas_image, 512, 640, 512, 128, x1, its_y, (int)eGameState.HELP_2_PAGE));

            x2 = 0;
            y2 = 128;
            k = (int)eSprites.HELP_2_POWERUP_1;

            // Steps 192 pixels (three 64-pixel cells) per icon, so it picks the atlas cell of the
            // first tier of each group, matching the layout used for POWERUP_ARMOUR_1,
            // POWERUP_SPEED_1 and so on.
            its_y = 200;
            for (i = 0; i < 5; i++)
            {
                theSprites[k] = Graphics2D.AddSprite(new Sprite(atlas_image, x2, y2, 64, 64, x1, its_y, (int)eGameState.HELP_2_PAGE));
                x1 += 100;
                k++;
                x2 += 192;
            }

            // Two 320-wide volume tracks centred on the screen, 160 pixels apart. Each button
            // starts at the left end of its track.
            its_y = 90;
            the_gap_y = 160;
            x1 = (int)(graphics.Screen.Width / 2.0f);
            theSprites[(int)eSprites.SFX_OPTIONS_SFX_TEXT] = Graphics2D.AddSprite(etext.SFX, 0xff000000, my_font, x1, its_y, (int)eGameState.SFX_OPTIONS_PAGE, -1);
            theSprites[(int)eSprites.SFX_OPTIONS_BGM_TEXT] = Graphics2D.AddSprite(etext.BGM, 0xff000000, my_font, x1, its_y + the_gap_y, (int)eGameState.SFX_OPTIONS_PAGE, -1);
            its_y += 30;
            x1 -= 160;                                                      // half of 320
            // Front-page code puts a button at volume * 25 + slider_start_x1, and Update converts
            // its position back with the same 25-pixel step.
            slider_start_x1 = x1+4;
            theSprites[(int)eSprites.SFX_OPTIONS_SFX_SLIDER] = Graphics2D.AddSprite(new Sprite(atlas_image, 64, 896, 320, 64, x1, its_y, (int)eGameState.SFX_OPTIONS_PAGE));
            theSprites[(int)eSprites.SFX_OPTIONS_SFX_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 896, 64, 64, x1, its_y, (int)eGameState.SFX_OPTIONS_PAGE));
            theSprites[(int)eSprites.SFX_OPTIONS_BGM_SLIDER] = Graphics2D.AddSprite(new Sprite(atlas_image, 64, 896, 320, 64, x1, its_y + the_gap_y, (int)eGameState.SFX_OPTIONS_PAGE));
            theSprites[(int)eSprites.SFX_OPTIONS_BGM_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 896, 64, 64, x1, its_y + the_gap_y, (int)eGameState.SFX_OPTIONS_PAGE));

            // Control labels start 16 pixels right of centre. The tracks end just left of the
            // labels (x1 - 336, so 320 pixels wide plus a 16-pixel gap), and the tilt-scale track
            // sits on the fourth row, leaving the third for the tilt toggle.
            its_y = 64 + y_offset;
            the_gap_y = 90;
            x1 = (int)(graphics.Screen.Width / 2.0f + 16.0f);
            theSprites[(int)eSprites.CONTROL_OPTIONS_INPUT_SCALE_TEXT] = Graphics2D.AddSprite(etext.INPUT_SCALE, 0xff000000, my_font, x1, its_y, (int)eGameState.CONTROL_OPTIONS_PAGE, 360);
            theSprites[(int)eSprites.CONTROL_OPTIONS_INPUT_ZONE_TEXT] = Graphics2D.AddSprite(etext.INPUT_ZONE, 0xff000000, my_font, x1, its_y + the_gap_y, (int)eGameState.CONTROL_OPTIONS_PAGE, 360);
            theSprites[(int)eSprites.CONTROL_OPTIONS_INPUT_TILT_TEXT] = Graphics2D.AddSprite(etext.INPUT_TILT, 0xff000000, my_font, x1, its_y + the_gap_y*2, (int)eGameState.CONTROL_OPTIONS_PAGE, 360);
            theSprites[(int)eSprites.CONTROL_OPTIONS_INPUT_TILT_SCALE_TEXT] = Graphics2D.AddSprite(etext.INPUT_TILT_SCALE, 0xff000000, my_font, x1, its_y + the_gap_y*3, (int)eGameState.CONTROL_OPTIONS_PAGE, 360);
            theSprites[(int)eSprites.CONTROL_OPTIONS_INPUT_TILT_CENTRE_TEXT] = Graphics2D.AddSprite(etext.INPUT_TILT_CENTRE, 0xff000000, my_font, x1, its_y + the_gap_y * 4 - 30, (int)eGameState.CONTROL_OPTIONS_PAGE, 360);
            its_y -= 10;
            x1 -= 320;
            x1 -= 16;
            slider_start_x2 = x1+4;
            theSprites[(int)eSprites.CONTROL_OPTIONS_SCALE_SLIDER] = Graphics2D.AddSprite(new Sprite(atlas_image, 64, 896, 320, 64, x1, its_y, (int)eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_SCALE_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 896, 64, 64, x1, its_y, (int)eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_ZONE_SLIDER] = Graphics2D.AddSprite(new Sprite(atlas_image, 64, 896, 320, 64, x1, its_y+the_gap_y, (int)eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_ZONE_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 896, 64, 64, x1, its_y + the_gap_y, (int)eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_SCALE_SLIDER] = Graphics2D.AddSprite(new Sprite(atlas_image, 64, 896, 320, 64, x1, its_y+the_gap_y*3, (int)eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_SCALE_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 896, 64, 64, x1, its_y + the_gap_y * 3, (int)eGameState.CONTROL_OPTIONS_PAGE));
            // The tilt toggle is a 128-wide track 192 pixels into the row. The on/off indicator
            // sits 60 pixels left of it, and slider_start_x3 is the toggle's left end.
            x1 += 192;
            slider_start_x3 = x1 + 4;
            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_SLIDER] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 320, 128, 64, x1, its_y + the_gap_y * 2, (int)eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 896, 64, 64, x1, its_y + the_gap_y * 2, (int)eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_ON] = Graphics2D.AddSprite(new Sprite(atlas_image, 256, 320, 64, 64, x1-60, its_y + the_gap_y * 2, (int)eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_OFF] = Graphics2D.AddSprite(new Sprite(atlas_image, 320, 320, 64, 64, x1 - 60, its_y + the_gap_y * 2, (int) eGameState.CONTROL_OPTIONS_PAGE));
            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_CENTRE] = Graphics2D.AddSprite(new Sprite(atlas_image, 128, 320, 128, 64, x1, its_y + the_gap_y * 4, (int)eGameState.CONTROL_OPTIONS_PAGE));
            
            // Game-over layout around the screen centre: two score plates either side, with the
            // score and time labels above them.
            x1 = (int)(graphics.Screen.Width / 2.0f);
            its_y = 200;
            theSprites[(int)eSprites.GAMEOVER_SCORE_PLATE_1] = Graphics2D.AddSprite(new Sprite(atlas_image, circle_size+64, 960, 320-circle_size, 64, x1 + circle_size/2 - 320 - 32, its_y, (int)eGameState.GAMEOVER_PAGE));
            theSprites[(int)eSprites.GAMEOVER_SCORE_PLATE_2] = Graphics2D.AddSprite(new Sprite(atlas_image, circle_size + 64, 960, 320 - circle_size, 64, x1 + circle_size / 2 + 32, its_y, (int)eGameState.GAMEOVER_PAGE));
            its_y = 175;
            theSprites[(int)eSprites.GAMEOVER_TITLE_TEXT] = Graphics2D.AddSprite(etext.GAMEOVER_TITLE, 0xff000000, my_font, x1, 30, (int)eGameState.GAMEOVER_PAGE, -1);
            theSprites[(int)eSprites.GAMEOVER_SCORE_TEXT] = Graphics2D.AddSprite(etext.SCORE, 0xff000000, my_font, x1-192, its_y, (int)eGameState.GAMEOVER_PAGE, -1);
            theSprites[(int)eSprites.GAMEOVER_TIME_1_TEXT] = Graphics2D.AddSprite(etext.TIME_1, 0xff000000, my_font, x1 + 192, its_y, (int)eGameState.GAMEOVER_PAGE, -1);
            theSprites[(int)eSprites.GAMEOVER_TIME_2_TEXT] = Graphics2D.AddSprite(etext.TIME_2, 0xff000000, my_font, x1 + 192+30+8, its_y + 30 + 15, (int)eGameState.GAMEOVER_PAGE, 0);
            its_y = 310;
            // The diamond slot is 112 pixels right of centre and the bonus slot 156 pixels left of
            // it. All four bonus captions share one spot under the bonus slot.
            theSprites[(int)eSprites.GAMEOVER_DIAMOND_SLOT] = Graphics2D.AddSprite(new Sprite(atlas_image, 768, 0, 128, 128, x1+112, its_y, (int)eGameState.GAMEOVER_PAGE));
            theSprites[(int)eSprites.GAMEOVER_DIAMONDS_TEXT] = Graphics2D.AddSprite(etext.DIAMONDS, 0xff000000, my_font, x1 + 112 + 64, its_y + 132, (int)eGameState.GAMEOVER_PAGE, -1);
            x1 -= 156;
            theSprites[(int)eSprites.GAMEOVER_BONUS_SLOT] = Graphics2D.AddSprite(new Sprite(atlas_image, 640, 0, 128, 128, x1, its_y, (int)eGameState.GAMEOVER_PAGE));
            x1 += 64;
            theSprites[(int)eSprites.GAMEOVER_SCORE_BONUS_TEXT] = Graphics2D.AddSprite(etext.SCORE_BONUS, 0xff000000, my_font, x1, its_y + 132, (int)eGameState.GAMEOVER_PAGE, -1);
            theSprites[(int)eSprites.GAMEOVER_TIME_BONUS_TEXT] = Graphics2D.AddSprite(etext.TIME_BONUS, 0xff000000, my_font, x1, its_y + 132, (int)eGameState.GAMEOVER_PAGE, -1);
            theSprites[(int)eSprites.GAMEOVER_COLLECTED_TEXT] = Graphics2D.AddSprite(etext.COLLECTED, 0xff000000, my_font, x1, its_y + 132, (int)eGameState.GAMEOVER_PAGE, -1);
            theSprites[(int)eSprites.GAMEOVER_TOTAL_BONUS_TEXT] = Graphics2D.AddSprite(etext.TOTAL_BONUS, 0xff000000, my_font, x1, its_y + 132, (int)eGameState.GAMEOVER_PAGE, -1);

            // Pause buttons are centred 256-wide buttons 140 pixels apart, with white labels 50
            // pixels down from each button's top.
            its_y = 80 + y_offset;
            the_gap_y = 140;
            x1 = graphics.Screen.Width / 2 - 256 / 2;
            theSprites[(int)eSprites.PAUSE_RESUME_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 640, 256, 128, x1, its_y, (int)eGameState.PAUSED_PAGE));
            theSprites[(int)eSprites.PAUSE_RESTART_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 640, 256, 128, x1, its_y+the_gap_y, (int)eGameState.PAUSED_PAGE));
            theSprites[(int)eSprites.PAUSE_QUIT_BUTTON] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 640, 256, 128, x1, its_y + the_gap_y*2, (int)eGameState.PAUSED_PAGE));

            its_y += 50;
            x1 += 128;
            theSprites[(int)eSprites.PAUSE_TITLE_TEXT] = Graphics2D.AddSprite(etext.PAUSE_TITLE, 0xffffffff, my_font, x1, 40+y_offset, (int)eGameState.PAUSED_PAGE, -1);
            theSprites[(int)eSprites.PAUSE_RESUME_TEXT] = Graphics2D.AddSprite(etext.RESUME, 0xffffffff, my_font, x1, its_y, (int)eGameState.PAUSED_PAGE, -1);
            theSprites[(int)eSprites.PAUSE_RESTART_TEXT] = Graphics2D.AddSprite(etext.RESTART, 0xffffffff, my_font, x1, its_y+the_gap_y, (int)eGameState.PAUSED_PAGE, -1);
            theSprites[(int)eSprites.PAUSE_QUIT_TEXT] = Graphics2D.AddSprite(etext.PAUSE_QUIT, 0xffffffff, my_font, x1, its_y + the_gap_y * 2, (int)eGameState.PAUSED_PAGE, -1);

            // Pause button at the top-right, inset by ihalf_width, and the score plate at the
            // top-left.
            its_y = 0;
            x1 = graphics.Screen.Width - 64 - ihalf_width;
            theSprites[(int)eSprites.HUD_PAUSE] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 960, 64, 64, x1, its_y, (int)eGameState.PLAYING_PAGE));

            x1 = ihalf_width;
            theSprites[(int)eSprites.HUD_SCORE_PLATE] = Graphics2D.AddSprite(new Sprite(atlas_image, circle_size+64, 960, 320-circle_size, 64, x1, its_y, (int)eGameState.PLAYING_PAGE));
            // Three 64-pixel HUD slots 80 pixels apart from centre - 112, so the row spans centre
            // - 112 to centre + 112.
            x1 = graphics.Screen.Width / 2-112;
            its_y = iny - 88;
            theSprites[(int)eSprites.HUD_SLOT_1] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 128, 64, 64, x1, its_y, (int)eGameState.PLAYING_PAGE));
            theSprites[(int)eSprites.HUD_SLOT_2] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 128, 64, 64, x1+80, its_y, (int)eGameState.PLAYING_PAGE));
            theSprites[(int)eSprites.HUD_SLOT_3] = Graphics2D.AddSprite(new Sprite(atlas_image, 0, 128, 64, 64, x1+160, its_y, (int)eGameState.PLAYING_PAGE));

            x1 = graphics.Screen.Width / 2;
            theSprites[(int)eSprites.HUD_POWERUP_USE_TEXT] = Graphics2D.AddSprite(etext.POWERUP_USE_IN_GAME, 0xffffffff, my_font, x1, its_y-30, (int)eGameState.FONT_NUMBERS,-1);

            // These sprites and the ones below are tagged with FONT_NUMBERS rather than a page;
            // Render draws them explicitly through DrawSprite and DrawANumber.
            for (i = 0; i < 14; i++)
            {
                theSprites[(int)eSprites.HUD_CHARGE_00 + i] = Graphics2D.AddSprite(new Sprite(atlas_image, i*64, 256, 64, 64, 0, its_y, (int)eGameState.FONT_NUMBERS));
            }
            theSprites[(int)eSprites.POWERUP_CANT_BUY] = Graphics2D.AddSprite(new Sprite(atlas_image, 384, 192, 64, 64, 0, 0, (int)eGameState.FONT_NUMBERS));
            theSprites[(int)eSprites.POWERUP_CAN_BUY] = Graphics2D.AddSprite(new Sprite(atlas_image, 448, 192, 64, 64, 0, 0, (int)eGameState.FONT_NUMBERS));
            theSprites[(int)eSprites.STASH_LIGHT] = Graphics2D.AddSprite(new Sprite(atlas_image, 832, 320, 192, 192, 0, 0, (int)eGameState.FONT_NUMBERS));
            theSprites[(int)eSprites.SLOT_LIGHT] = Graphics2D.AddSprite(new Sprite(atlas_image, 640, 320, 192, 192, 0, 0, (int)eGameState.FONT_NUMBERS));

            // Digits 0 to 9 from consecutive 64-pixel cells along atlas row 960, starting at x
            // 384.
            for (i = 0; i < 10; i++)
            {
                theSprites[(int)eSprites.Z0 + i] = Graphics2D.AddSprite(new Sprite(atlas_image, 384 + i * 64, 960, 64, 64, 0, 0, (int)eGameState.FONT_NUMBERS));
            }

        }

        /// <summary>
        /// Stops sound, then releases the atlas before Graphics2D.ClearSprite drops the sprites
        /// that use it. theModels is disposed last and nulled, so a repeated Term call skips it.
        /// </summary>
        public void Term()
        {
            AudioManager.ClearSound();

            if (atlas_image != null)
            {
                atlas_image.Dispose();
                atlas_image = null;
            }

            Graphics2D.ClearSprite();

		    if( theModels != null )
            {
                theModels.Dispose();
                theModels = null;
            }
	    }

	    /// <summary>
	    /// Lifecycle hooks that report success or return without changing any state.
	    /// </summary>
	    public bool Restart( )
        {
	        return true;
	    }

        public bool Pause( )
        {
        	return true;
	    }
      	
        public void Suspend( )
        {
        }

        public void Resume( )
        {
	    }

        /// <summary>
        /// Empties scores, debris, bullets, tanks and player state. StartLevel, GameOver and the
        /// game-over back button all call it.
        /// </summary>
        public void CleanLevel()
        {
            theScores.Clear();
            theDebris.Clear();
            theBullets.Clear();
            theTanks.Clear();
            thePlayer.Clear();
        }
        /// <summary>
        /// Resets all per-run state, maps level_id to the wave script and game mode, and works out
        /// gem timing from the equipped powerups. An island is picked when change_island is
        /// non-zero or none has been picked yet. The island object, the island script and a
        /// PRISON_01 object are spawned before the first playing frame. Play from the holding page
        /// passes 1; restart from pause passes 0, which keeps the current island.
        /// </summary>
        public void StartLevel(int change_island)
        {
            AudioManager.StopBgm(0);
            CleanLevel();
            theScores.StartLevel();

            thePlayer.Init();

            // The state changes before the fields below are reset. Update compares gameState with
            // lastgameState on this same call and plays the start sound.
            gameState = eGameState.PLAYING_PAGE;

            game_time = 0;
            stop_time = 0;

            recaptured = 0;

            total_capi = 0;

            // With wave_id at -1, any script entry whose wave_id is 0 or more counts as a new wave
            // the first time it is reached.
            wave_id = -1;
            wave_num_f = 0;
            wave_loop_f = 0;
            wave_rate_f = 1;
            wave_time = 0;
            gem_time = 0;

            // Starts a full fade-in: Render lowers fader by 6 per call, so 255 is gone after 43
            // calls.
            fader = 255;
            fade_in_out = 1;

            GameData.camera_zoom = 50;
            GameData.camera_zoomer = 1;

            touch_started = 0;
            sliding_button = -1;

            score_bonus_gems = 0;
            time_bonus_gems = 0;
            total_bonus_gems = 0;

            firing_team = 9;
            firing_flag = 0;
            done_wave_0_a = 0;
            done_wave_0_b = 0;

            // level_id 1 and 2 select the blue-vs-red and two-turret scripts. Any other value,
            // including 0, falls back to survival.
            switch (level_id)
            {
                case 1:
                    cur_level = mikelevelbits.level_blue_vs_red;
                    gameMode = eGameMode.BLUE_VS_RED;
                    break;
                case 2:
                    cur_level = mikelevelbits.level_two_turrets;
                    gameMode = eGameMode.TWO_TURRETS;
                    break;
                case 0:
                default:
                    cur_level = mikelevelbits.level_survival;
                    gameMode = eGameMode.SURVIVAL;
                    break;
            }
            // Each equipped powerup matching one of the three INVULNERABLE_* values shortens the
            // gem interval by its own constant, so up to three reductions can add up.
            next_gem_time = miketankbits.GEM_TIME_BASE;

            for (int i = 0; i < 3; i++)
            {
                int pi = selected_power_ups[i];
                switch (pi)
                {
                    case (int)PowerupDefs.INVULNERABLE_QUARTER:
                        next_gem_time -= miketankbits.GEM_TIME_1;
                        break;
                    case (int)PowerupDefs.INVULNERABLE_HALF:
                        next_gem_time -= miketankbits.GEM_TIME_2;
                        break;
                    case (int)PowerupDefs.INVULNERABLE_FULL:
                        next_gem_time -= miketankbits.GEM_TIME_3;
                        break;
                }
            }

            // cur_island takes one of the three island scripts at random. cur_island_id is chosen
            // separately below from what the player owns, and GameData.thePathcontain.SetIsland
            // receives that id.
            if (change_island != 0 || cur_island == null)
            {
                int v = (int)Defs.RANDOM_RANGE(3);
                switch (v)
                {
                    case 1:
                        cur_island = mikelevelbits.island_2;
                        break;
                    case 2:
                        cur_island = mikelevelbits.island_3;
                        break;
                    case 0:
                    default:
                        cur_island = mikelevelbits.island_1;
                        break;
                }

                // A mode just bought on the mode page (1 or 2) decides the island once and is then
                // cleared, so the next pick is random again.
                if (just_bought_island != 0 && just_bought_island < 3)
                {
                    cur_island_id = just_bought_island;
                    just_bought_island = 0;
                }
                else
                {
                    // Owning modes 1 and 2 allows islands 0 to 2. Owning one of them allows island
                    // 0 or that one, with equal chance. Owning neither always gives island 0. For
                    // example, owning only mode 2 gives id 0 or 2.
                    if (purchased_levels[1] !=0 && purchased_levels[2] != 0)
                    {
                        v = (int)Defs.RANDOM_RANGE(3);
                        switch (v)
                        {
                            case 1:
                                cur_island_id = 1;
                                break;
                            case 2:
                                cur_island_id = 2;
                                break;
                            case 0:
                            default:
                                cur_island_id = 0;
                                break;
                        }
                    }
                    else if (purchased_levels[1] != 0 && purchased_levels[2] == 0)
                    {
                        v = (int)Defs.RANDOM_RANGE(2);
                        switch (v)
                        {
                            case 1:
                                cur_island_id = 1;
                                break;
                            case 0:
                            default:
                                cur_island_id = 0;
                                break;
                        }
                    }
                    else if (purchased_levels[1] == 0 && purchased_levels[2] != 0)
                    {
                        v = (int)Defs.RANDOM_RANGE(2);
                        switch (v)
                        {
                            case 1:
                                cur_island_id = 2;
                                break;
                            case 0:
                            default:
                                cur_island_id = 0;
                                break;
                        }
                    }
                    else
                    {
                        cur_island_id = 0;
                    }
                }

                GameData.thePathcontain.SetIsland(cur_island_id);
            }
            gem_posn = Vector3.Zero;
            // Spawns the island object for the chosen id. gem_posn was just zeroed, so it goes at
            // the origin.
            switch (cur_island_id)
            {
                case 1:
                    tanks.Spawn(TankDefs.ISLAND_02, 0, 0, 0, 0, 1, gem_posn);
                    break;
                case 2:
                    tanks.Spawn(TankDefs.ISLAND_03, 0, 0, 0, 0, 1, gem_posn);
                    break;
                case 0:
                default:
                    tanks.Spawn(TankDefs.ISLAND_01, 0, 0, 0, 0, 1, gem_posn);
                    break;
            }
            // Runs the island script once at game_time 0. Only entries with start_time 0 or less
            // fire, using the wave rules in ProcessLevel.
            ProcessLevel(cur_island);

            // Clears the wave-0 flags that the island pass may have set, so the level script's own
            // wave-0 entries can still start on the first playing frame.
            done_wave_0_a = 0;
            done_wave_0_b = 0;
            tanks.Spawn(TankDefs.PRISON_01, 0, 0, 0, 0, 1, gem_posn);
        }

        /// <summary>
        /// Ends a run: clears the level, records a new best for the current mode, folds the
        /// bonus-gem counts into one total and works out the reveal bonuses. Setting the state to
        /// GAMEOVER_PAGE makes Update's reveal sequence start at stage 0.
        /// </summary>
        public void GameOver()
        {
            CleanLevel();
            game_over_sequence = 0;
            game_over_timer = 0;
            gameState = eGameState.GAMEOVER_PAGE;

            if (scores.the_score > scores.best_scores[level_id])
            {
                scores.best_scores[level_id] = scores.the_score;
            }
            // Adds the counts at BONUS_GEM_02 + 0 to + 3 into the BONUS_GEM_01 count and zeroes
            // them. This relies on those four TankDefs values being consecutive.
            for (int i = 0; i < 4; i++)
            {
                scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01] += scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_02 + i];
                scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_02 + i] = 0;
            }

            // Integer bonuses: one gem per 5000 points, and one per 5 seconds of game_time past
            // 1.7. For example, a score of 23000 and game_time 47.7 give 4 and (int)46.0 / 5 = 9,
            // plus the collected gems.
            score_bonus_gems = scores.the_score / 5000;
            time_bonus_gems = (int)(game_time - 1.7f) / 5;
            total_bonus_gems = score_bonus_gems + time_bonus_gems + scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01];

            theScores.Clear();
        }

        /// <summary>
        /// Scans a level script once per call. Gems spawn on their own timer. Entries whose
        /// start_time has passed can begin a new wave, which forces an immediate spawn, or spawn on
        /// wave_time once it reaches the wave rate. wave_time is one shared value, so when an
        /// earlier entry spawns and resets it, later entries in the same call usually wait. A
        /// BLANK_LOOP entry raises the loop count and rewinds game_time, ending the call at once.
        /// </summary>
        public void ProcessLevel(leveldata[] curLevel)
        {
                if (gem_time > next_gem_time)
                {
                    gem_time = 0;
                    tanks.SpawnGem(1, 0);
                }

                // Every call walks the whole array. Later wave_id, wave_rate_f and wave_time
                // writes override earlier ones within the same call.
                for (int i = 0; i < curLevel.Length; i++)
                {
                    if (game_time >= curLevel[i].start_time)
                    {
                        int flag = 0;
                        // Wave-start handling is skipped for wave-0 entries once done_wave_0_a is
                        // 1. The timed-spawn check below still applies to them.
                        if (curLevel[i].wave_id >= done_wave_0_a)
                        {

                            // An entry starts a wave only if its total_items_cap is not negative
                            // and its wave_id is above the highest wave started so far. For the
                            // first entry of wave 3 with wave_id at 2, this is true once and then
                            // false after wave_id becomes 3.
                            if ((curLevel[i].total_items_cap >= 0) && (wave_id < curLevel[i].wave_id))
                            {
                                int have_key = 0;
                                // An entry whose first item is BLOCK_01_LAUNCHER_4_WAY still sets
                                // flag but leaves wave_id, wave_time and the caps alone. So while
                                // wave_id stays below that entry's wave_id, every call treats it
                                // as a wave start again.
                                if ((curLevel[i].start_items.Length > 0) && (curLevel[i].start_items[0] == TankDefs.BLOCK_01_LAUNCHER_4_WAY))
                                {
                                    have_key = 1;
                                }

                                flag = 1;
                                if (have_key == 0)
                                {
                                    // Wave 0 leaves wave_id unchanged and only raises
                                    // done_wave_0_b. A positive wave becomes current, and its
                                    // difficulty is wave_num_f; wave 4 after one loop gives 4 + 1
                                    // - 1 = 4.
                                    if (curLevel[i].wave_id > 0)
                                    {
                                        wave_id = curLevel[i].wave_id;
                                        wave_num_f = wave_id + wave_loop_f - 1;
                                    }
                                    else
                                    {
                                        done_wave_0_b = 1;
                                    }

                                    wave_time = 0;
                                    if (curLevel[i].total_items_cap > 0)
                                    {
                                        // A cap of 0 keeps the previous total_capi. A positive cap
                                        // is raised by one per completed loop.
                                        total_capi = curLevel[i].total_items_cap + (int)wave_loop_f;
                                    }
                                    // The missile cap is half of wave_id plus the truncated
                                    // wave_num_f, with a floor of 2. Wave 4 with no loops gives (4
                                    // + 3) / 2 = 3; wave 1 gives 0, raised to 2.
                                    bullets.missile_cap = (wave_id + (int)wave_num_f)/2;
                                    if (bullets.missile_cap < 2)
                                    {
                                        bullets.missile_cap = 2;
                                    }
                                   
                                }


                                // For a BLANK_LOOP entry, total_items_cap is the wave to jump back
                                // to. With cap 2: wave_loop_f rises by 1, wave_id becomes 1, and
                                // game_time is set to the start_time of the first entry with
                                // wave_id 2. That entry then restarts wave 2 on the next call with
                                // wave_num_f = 2 + loop - 1. If no entry matches, game_time is
                                // left alone.
                                if ((curLevel[i].start_items.Length > 0) && (curLevel[i].start_items[0] == TankDefs.BLANK_LOOP))
                                {
                                    wave_loop_f += 1.0f;
                                    wave_id = curLevel[i].total_items_cap - 1;
                                    flag = 0;
                                    for (int j = 0; j < curLevel.Length; j++)
                                    {
                                          if (curLevel[j].wave_id == curLevel[i].total_items_cap)
                                          {
                                            game_time = curLevel[j].start_time;
                                            return;
                                          }
                                    }
                                    return;
                                }

                            }
                        }
                        // The spawn interval shrinks as waves and loops add up, but never below 3
                        // seconds. start_rate 8 with wave_num_f 6 gives 2, which becomes 3.
                        wave_rate_f = curLevel[i].start_rate - wave_num_f;
                        if (wave_rate_f < 3.0f)
                        {
                            wave_rate_f = 3.0f;
                        }

                        // A forced wave start spawns at once. Otherwise the entry spawns only
                        // before its end_time and once wave_time has reached the rate.
                        if ( (flag==1) || ((game_time < curLevel[i].end_time) && (wave_time >= wave_rate_f)))
                        {
                            int number_of_spawn_options = curLevel[i].start_items.Length;
                            if (number_of_spawn_options > 0)
                            {
                                {
                                    // Timed spawns also need tanks.active_tanks_3 below three
                                    // times total_capi. A wave start skips that check.
                                    if ( (flag==1) || (tanks.active_tanks_3 < (total_capi * 3)))
                                    {
                                        int spawning_fat_tanks = 0;
                                        int spawning_qty = curLevel[i].start_quantity;
                                        while (spawning_qty > 0)
                                        {
                                            spawning_qty--;

                                            int quantity = 1;

                                            // Each of start_quantity picks draws one type at
                                            // random from start_items. Jeeps come in threes and
                                            // buggies in pairs. A fat tank is skipped if one is
                                            // already active.
                                            int pos = (int)Defs.RANDOM_RANGE(number_of_spawn_options);
                                            TankDefs type = curLevel[i].start_items[pos];
                                            if ((type == TankDefs.JEEP_01) || (type == TankDefs.JEEP_02))
                                            {
                                                quantity = 3;
                                            }
                                            if ((type == TankDefs.BUGGY_01) || (type == TankDefs.BUGGY_02))
                                            {
                                                quantity = 2;
                                            }
                                            if (((type == TankDefs.FAT_TANK_01) || (type == TankDefs.FAT_TANK_02)) && (tanks.active_fat_tanks > 0))
                                            {
                                                quantity = 0;
                                                spawning_fat_tanks = 1;
                                            }
                                            while (quantity > 0)
                                            {
                                                quantity--;
                                                tanks.Spawn(type, curLevel[i].start_path, curLevel[i].start_quadrant, curLevel[i].start_min_edge_percent, curLevel[i].start_max_edge_percent, 0, gem_posn);
                                            }
                                        }
                                        // After a normal spawn the interval starts over. If a fat
                                        // tank was skipped, wave_time is set to 10, which is
                                        // already at or above any rate of 10 or less, so the entry
                                        // can try again on the next call.
                                        if (spawning_fat_tanks == 0)
                                        {
                                            wave_time = 0;
                                        }
                                        else
                                        {
                                            wave_time = 10;
                                        }


                                    }

                                }

                            }

                        }
                    }
                }
            }

        // app iteration
        public bool Update()
        {
            int i;

            // Frame time scaled by 0.001, for example 16.7 to 0.0167, and kept in update_dT for
            // Render's gem counter.
            float dT = Fps.GetFpsTime();
            dT *= 0.001f;
            update_dT = dT;
            step_time = dT * 33.0f * 0.01f;

            int had_a_capture = 0;

            // Loading runs one step per Update call so the loading sprite can be drawn between
            // steps. The order matters: the font (1) before LoadSprites (2), and models (3) before
            // the save load in 5, which also uses the sprites and calls GameData.SetModelFudge.
            // Any step past 5 switches to the front page with a full fade-in.
            if( gameState == eGameState.LOADING_UP )
            {
                switch ( load_up )
                {
                    case 1:
                        my_font = new Font("/Application/data/Square.ttf", 26, FontStyle.Regular);
                        break;
                    case 2:
                        LoadSprites();
                        break;
                    case 3:
                        theModels.Init();
                        break;
                    case 4:
                        // load the audio files into memory
                        AudioManager.Load();
                        break;
                    case 5:
                        theSaveGame = new storage();
                        theSaveGame.Load();

                        int v;
                        // turn on the ones you got
                        for (i = 0; i < 3; i++)
                        {
                            // Moves each equipped icon onto its powerup-page slot (+32 centres a
                            // 64-pixel icon in a 128-pixel slot). It also copies the icon's atlas
                            // rectangle into the matching HUD slot and holding-page preview.
                            v = selected_power_ups[i];
                            if (v > 0)
                            {
                                theSprites[v].PositionX = theSprites[(int)eSprites.POWERUP_SLOT_1 + i].PositionX + 32;
                                theSprites[v].PositionY = theSprites[(int)eSprites.POWERUP_SLOT_1 + i].PositionY + 32;

                                theSprites[(int)eSprites.HUD_SLOT_1 + i].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                theSprites[(int)eSprites.HOLDING_HUD_SLOT_1 + i].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                            }
                        }

                        // Shows the worn costume and chosen mode on the costume, mode and holding
                        // pages by copying the atlas rectangle of COSTUME_COSTUME_1 + costume_id
                        // and GAMEMODE_SURVIVAL_BUTTON + level_id.
                        v = costume_id + (int)eSprites.COSTUME_COSTUME_1;
                        GameData.SetModelFudge(1, -1);
                        theSprites[(int)eSprites.COSTUME_CURRENT_COSTUME].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                        theSprites[(int)eSprites.HOLDING_CURRENT_COSTUME].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);

                        v = level_id + (int)eSprites.GAMEMODE_SURVIVAL_BUTTON;
                        theSprites[(int)eSprites.GAMEMODE_COSTUME_SLOT].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                        theSprites[(int)eSprites.HOLDING_LEVEL_BUTTON].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                        break;
                    case 0:
                        break;
                    default:
                        gameState = eGameState.FRONT_PAGE;
                        fader = 255;
                        fade_in_out = 1;
                        break;
                }

                load_up++;
            }
            else
            {
                // Only the first touch is read. px and py are taken even when nothing is touching,
                // and the code below gates their use on GetInputNum and the touch state.
                InputTouch input_touch = InputManager.InputTouch;
                InputGamePad input_gamepad = InputManager.InputGamePad;

                float px = input_touch.GetScrPosX(0);
                float py = input_touch.GetScrPosY(0);

                float radius = 8.0f;

                int valid = 0;

                // MAX means nothing was tapped this frame. The touch-up hit test below sets it to
                // the tapped sprite, and the page switch later acts on it.
                eSprites newbutt = eSprites.MAX;

                // A new drag or stick anchor can only start when nothing is being dragged.
                if (sliding_button == -1)   // if you're not already sliding something
                {
                    switch (gameState)
                    {
                        // Playing page: touch-down sets the stick anchor at the finger. On move,
                        // the anchor is pulled along so it never lies more than INPUT_VirtualSize
                        // from the finger on either axis. With size 80, anchor 100 and finger at
                        // 250, the difference 150 moves the anchor to 170. Any other state sets
                        // touch_started back to 0.
                        case eGameState.PLAYING_PAGE:
                            if ((input_touch.GetInputNum() > 0) && (input_touch.GetInputState(0) == InputTouchState.Down))
                            {
                                if (touch_started == 0)
                                {
                                    touch_started = 1;
                                    slider_diff_x = px;
                                    slider_diff_y = py;
                                }
                            }
                            else if ((input_touch.GetInputNum() > 0) && (input_touch.GetInputState(0) == InputTouchState.Move))
                            {
                                if (touch_started >= 1)
                                {
                                    touch_started = 2;

                                    int virtual_size = InputManager.INPUT_VirtualSize;

                                    float diff = px - slider_diff_x;
                                    if (diff > virtual_size)
                                    {
                                        slider_diff_x = px - virtual_size;
                                    }
                                    if (diff < -virtual_size)
                                    {
                                        slider_diff_x = px + virtual_size;
                                    }
                                    diff = py - slider_diff_y;
                                    if (diff > virtual_size)
                                    {
                                        slider_diff_y = py - virtual_size;
                                    }
                                    if (diff < -virtual_size)
                                    {
                                        slider_diff_y = py + virtual_size;
                                    }
                                }
                            }
                            else
                            {
                                touch_started = 0;
                            }
                            break;
                        // Any icon or the diamond slot can be picked up. The offset from the
                        // finger is kept so the sprite can follow it, and the scan stops at the
                        // first hit in enum order.
                        case eGameState.POWERUP_PAGE:
                            if ((input_touch.GetInputNum() > 0) && (input_touch.GetInputState(0) == InputTouchState.Down))
                            {
                                for (i = (int)eSprites.POWERUP_DIAMOND_SLOT; i <= (int)eSprites.POWERUP_DECOY_3; i++)
                                {
                                    valid = theSprites[i].Touched(px, py, radius, (int)gameState);
                                    if (valid != 0)
                                    {
                                        sliding_button = i;
                                        slider_diff_x = theSprites[i].PositionX - px;
                                        slider_diff_y = theSprites[i].PositionY - py;
                                        break;
                                    }
                                }
                            }
                            break;
                        case eGameState.COSTUME_PAGE:
                            if ((input_touch.GetInputNum() > 0) && (input_touch.GetInputState(0) == InputTouchState.Down))
                            {
                                for (i = (int)eSprites.COSTUME_DIAMOND_SLOT; i <= (int)eSprites.COSTUME_COSTUME_6; i++)
                                {
                                    valid = theSprites[i].Touched(px, py, radius, (int)gameState);
                                    if (valid != 0)
                                    {
                                        sliding_button = i;
                                        slider_diff_x = theSprites[i].PositionX - px;
                                        slider_diff_y = theSprites[i].PositionY - py;
                                        break;
                                    }
                                }
                            }
                            break;
                        // The diamond slot and unbought mode buttons can be dragged. An owned mode
                        // button ends the scan without starting a drag, and tapping it is handled
                        // as a selection further down.
                        case eGameState.GAMEMODE_PAGE:
                            if ((input_touch.GetInputNum() > 0) && (input_touch.GetInputState(0) == InputTouchState.Down))
                            {
                                for (i = (int)eSprites.GAMEMODE_DIAMOND_SLOT; i <= (int)eSprites.GAMEMODE_HIERARCHY_BUTTON; i++)
                                {
                                    valid = theSprites[i].Touched(px, py, radius, (int)gameState);
                                    if (valid != 0)
                                    {
                                        var a_valid = 1;
                                        // For the diamond slot x is -1, so the ownership test is
                                        // skipped and it can always be dragged.
                                        var x = i - (int)eSprites.GAMEMODE_SURVIVAL_BUTTON;
                                        if ((x >= 0) && (purchased_levels[x] != 0))
                                        {
                                            a_valid = 0;
                                        }
                                        if (a_valid == 0)
                                        {
                                            break;
                                        }
                                        sliding_button = i;
                                        slider_diff_x = theSprites[i].PositionX - px;
                                        slider_diff_y = theSprites[i].PositionY - py;
                                        break;
                                    }
                                }
                            }
                            break;
                        // Only the horizontal offset is kept, because slider buttons move along X
                        // only.
                        case eGameState.SFX_OPTIONS_PAGE:
                            if ((input_touch.GetInputNum() > 0) && (input_touch.GetInputState(0) == InputTouchState.Down))
                            {
                                for (i = (int)eSprites.SFX_OPTIONS_SFX_BUTTON; i <= (int)eSprites.SFX_OPTIONS_BGM_BUTTON; i++)
                                {
                                    valid = theSprites[i].Touched(px, py, radius, (int)gameState);
                                    if (valid != 0)
                                    {
                                        sliding_button = i;
                                        slider_diff_x = theSprites[i].PositionX - px;
                                        break;
                                    }
                                }
                            }
                            break;
                        case eGameState.CONTROL_OPTIONS_PAGE:
                            if ((input_touch.GetInputNum() > 0) && (input_touch.GetInputState(0) == InputTouchState.Down))
                            {
                                for (i = (int)eSprites.CONTROL_OPTIONS_SCALE_BUTTON; i <= (int)eSprites.CONTROL_OPTIONS_TILT_BUTTON; i++)
                                {
                                   valid = theSprites[i].Touched(px, py, radius, (int)gameState);
                                    if (valid != 0)
                                    {
                                        sliding_button = i;
                                        slider_diff_x = theSprites[i].PositionX - px;
                                        break;
                                    }
                                }
                            }
                            break;
                    }
                }
                
                // handle touchevents that are ended, e.g. goto pages
                if ((input_touch.GetInputNum() > 0) && (input_touch.GetInputState(0) == InputTouchState.Up))
                {
                    // Outside play, every sprite below HUD_PAUSE is tested and the current state
                    // is passed to Touched. While playing, only HUD_PAUSE and the three HUD slots
                    // are tested.
                    int start_touch_zone = 0;
                    int end_touch_zone = (int)eSprites.HUD_PAUSE;
                    if (gameState == eGameState.PLAYING_PAGE)
                    { 
                        start_touch_zone = (int)eSprites.HUD_PAUSE; 
                        end_touch_zone = (int)eSprites.HUD_SCORE_PLATE; 
                    }
                    // There is no break, so when hits overlap the highest index wins. The dragged
                    // sprite is skipped so that the target under it can be found.
                    for (i = start_touch_zone; i < end_touch_zone; i++)
                    {
                        if (theSprites[i] != null)
                        {
                            valid = theSprites[i].Touched(px, py, radius, (int)gameState);
                            if ((valid != 0) && (sliding_button != i))
                            {
                                newbutt = (eSprites)i;
                            }
                        }
                    }
                    // A drag ends here. What happens depends on the page and on what it was
                    // dropped on, and the sprite is then put back.
                    if (sliding_button >= 0)
                    {
                        if (gameState == eGameState.GAMEMODE_PAGE)      // gamemode page
                        {
                            // On the mode page, the diamond slot dropped on a mode button, or a
                            // mode button dropped on the diamond slot, buys that mode. x is the
                            // mode index either way.
                            int gotmode = -1;
                            var x = sliding_button - (int)eSprites.GAMEMODE_SURVIVAL_BUTTON;
                            int gotdiamond = 0;
                            if (sliding_button == (int)eSprites.GAMEMODE_DIAMOND_SLOT)
                            {
                                if (newbutt != eSprites.GAMEMODE_DIAMOND_SLOT)
                                {
                                    gotdiamond = 1;
                                    // When the diamond slot is dropped on nothing, newbutt is MAX
                                    // and x is far above 2, so the range checks below reject it.
                                    x = (int)newbutt - (int)eSprites.GAMEMODE_SURVIVAL_BUTTON;
                                }
                            }
                            else
                            {
                                switch (newbutt)
                                {
                                    case eSprites.GAMEMODE_DIAMOND_SLOT:
                                        gotdiamond = 1;
                                        break;
                                    case eSprites.GAMEMODE_COSTUME_SLOT:
                                        gotmode = 0;
                                        break;
                                }
                            }
                            if (gotdiamond == 1)
                            {
                                // Only indices 0 to 2 of not-yet-owned modes are bought. Buying
                                // records just_bought_island and marks options for saving. With
                                // 250 gems and a cost of 200, 50 are left.
                                if (x >= 0)
                                {
                                    if (x <= (int)eSprites.GAMEMODE_HIERARCHY_BUTTON - (int)eSprites.GAMEMODE_SURVIVAL_BUTTON)
                                    {
                                        if (purchased_levels[x] == 0)
                                        {
                                            if (cost_levels[x] <= total_gems)
                                            {
                                                just_bought_island = x;
                                                options_changed = 1;
                                                total_gems -= cost_levels[x];
                                                purchased_levels[x] = 1;
                                                AudioManager.PlaySound(eSfx.BUY_POWERUP, false, 1.0f, 0.0f);
                                            }
                                            else
                                            {
                                                AudioManager.PlaySound(eSfx.FAIL_BUY_POWERUP, false, 1.0f, 0.0f);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (gotmode >= 0)
                            {
                                if (purchased_levels[x] != 0)
                                {
                                    if (level_id != x)
                                    {
                                        options_changed = 1;
                                        level_id = x;

                                        int v = sliding_button;

                                        theSprites[(int)eSprites.GAMEMODE_COSTUME_SLOT].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        theSprites[(int)eSprites.HOLDING_LEVEL_BUTTON].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        AudioManager.PlaySound(eSfx.SLOT_POWERUP, false, 1.0f, 0.0f);
                                    }
                                }
                            }
                            // The dragged mode button or diamond slot goes back to its starting
                            // place whatever the outcome.
                            theSprites[sliding_button].PositionX = theSprites[sliding_button].OriginalPositionX;
                            theSprites[sliding_button].PositionY = theSprites[sliding_button].OriginalPositionY;
                        }
                        else if (gameState == eGameState.COSTUME_PAGE)    // costume page
                        {
                            // On the costume page, diamond-and-costume drops buy in the same way.
                            // Dropping an owned costume on COSTUME_COSTUME_SLOT wears it and
                            // copies its atlas rectangle to the costume pictures on the costume
                            // and holding pages.
                            int gotcostume = -1;
                            var x = sliding_button - (int)eSprites.COSTUME_COSTUME_1;
                            int gotdiamond = 0;
                            if (sliding_button == (int)eSprites.COSTUME_DIAMOND_SLOT)
                            {
                                if (newbutt != eSprites.COSTUME_DIAMOND_SLOT)
                                {
                                    gotdiamond = 1;
                                    x = (int)newbutt - (int)eSprites.COSTUME_COSTUME_1;
                                }
                            }
                            else
                            {
                                switch (newbutt)
                                {
                                    case eSprites.COSTUME_COSTUME_SLOT:
                                        gotcostume = 0;
                                        break;
                                    case eSprites.COSTUME_DIAMOND_SLOT:
                                        gotdiamond = 1;
                                        break;
                                }
                            }
                            if (gotdiamond == 1)
                            {
                                if (x >= 0)
                                {
                                    // The bound here is MAX_JUMPSUITS_TO_BUY (8), the size of the
                                    // purchase array, rather than the six costumes shown.
                                    if (x < MAX_JUMPSUITS_TO_BUY)
                                    {
                                        if (purchased_jumpsuits[x] == 0)
                                        {
                                            if (cost_jumpsuits[x] <= total_gems)
                                            {
                                                options_changed = 1;
                                                total_gems -= cost_jumpsuits[x];
                                                purchased_jumpsuits[x] = 1;
                                                AudioManager.PlaySound(eSfx.BUY_POWERUP, false, 1.0f, 0.0f);
                                            }
                                            else
                                            {
                                                AudioManager.PlaySound(eSfx.FAIL_BUY_POWERUP, false, 1.0f, 0.0f);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (gotcostume >= 0)
                            {
                                if (purchased_jumpsuits[x] != 0)
                                {
                                    if (costume_id != x)
                                    {
                                        options_changed = 1;
                                        costume_id = x;
                                        GameData.SetModelFudge(1, -1);

                                        int v = sliding_button;

                                        theSprites[(int)eSprites.COSTUME_CURRENT_COSTUME].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        theSprites[(int)eSprites.HOLDING_CURRENT_COSTUME].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        AudioManager.PlaySound(eSfx.SLOT_POWERUP, false, 1.0f, 0.0f);
                                    }
                                }
                            }
                            theSprites[sliding_button].PositionX = theSprites[sliding_button].OriginalPositionX;
                            theSprites[sliding_button].PositionY = theSprites[sliding_button].OriginalPositionY;
                        }
                        else if (gameState == eGameState.POWERUP_PAGE)      // powerup page
                        {
                            // The powerup icon scaled up to 2 while dragged is set back to normal
                            // size.
                            theSprites[sliding_button].ScaleX = 1;
                            theSprites[sliding_button].ScaleY = 1;

                            int gotpowerup = -1;
                            var x = sliding_button - (int)eSprites.POWERUP_ARMOUR_1;
                            int gotdiamond = 0;
                            if (sliding_button == (int)eSprites.POWERUP_DIAMOND_SLOT)
                            {
                                if (newbutt != eSprites.POWERUP_DIAMOND_SLOT)
                                {
                                    gotdiamond = 1;
                                    x = (int)newbutt - (int)eSprites.POWERUP_ARMOUR_1;
                                }
                            }
                            else
                            {
                                    switch (newbutt)
                                    {
                                        case eSprites.POWERUP_SLOT_1:
                                            gotpowerup = 0;
                                            break;
                                        case eSprites.POWERUP_SLOT_2:
                                            gotpowerup = 1;
                                            break;
                                        case eSprites.POWERUP_SLOT_3:
                                            gotpowerup = 2;
                                            break;
                                        case eSprites.POWERUP_DIAMOND_SLOT:
                                            gotdiamond = 1;
                                            break;
                                    }
                            }
                            // On the powerup page, diamond-and-icon drops buy in the same way as
                            // on the other shop pages, and the dragged sprite then returns to its
                            // starting place.
                            if (gotdiamond == 1)
                            {
                                if (x >= 0)
                                {
                                    if (x < MAX_POWERUPS_TO_BUY)
                                    {
                                        if (purchased_power_ups[x] == 0)
                                        {
                                            if (cost_power_ups[x] <= total_gems)
                                            {
                                                options_changed = 1;
                                                total_gems -= cost_power_ups[x];
                                                purchased_power_ups[x] = 1;
                                                AudioManager.PlaySound(eSfx.BUY_POWERUP, false, 1.0f, 0.0f);
                                            }
                                            else
                                            {
                                                AudioManager.PlaySound(eSfx.FAIL_BUY_POWERUP, false, 1.0f, 0.0f);
                                            }
                                        }
                                    }
                                }
                                theSprites[sliding_button].PositionX = theSprites[sliding_button].OriginalPositionX;
                                theSprites[sliding_button].PositionY = theSprites[sliding_button].OriginalPositionY;
                            }
                            else
                            {
                                // An owned icon dropped on a slot is first removed from any slot
                                // that already holds it, then placed in the target slot. So one
                                // powerup is never in two slots, and an icon moved between slots
                                // leaves its old slot empty.
                                if ((gotpowerup >= 0) && (purchased_power_ups[x] != 0))
                                {
                                    options_changed = 1;
                                    for (i = 0; i < 3; i++)
                                    {
                                        if (selected_power_ups[i] == sliding_button)
                                        {
                                            selected_power_ups[i] = 0;
                                        }
                                    }
                                    selected_power_ups[gotpowerup] = sliding_button;
                                    int v = (int)(eSprites.HUD_SLOT_1 + gotpowerup);
                                    theSprites[v].SetDrawRect(theSprites[sliding_button].DrawRectX, theSprites[sliding_button].DrawRectY, theSprites[sliding_button].DrawRectW, theSprites[sliding_button].DrawRectH);
                                    v=(int)(eSprites.HOLDING_HUD_SLOT_1 + gotpowerup);
                                    theSprites[v].SetDrawRect(theSprites[sliding_button].DrawRectX, theSprites[sliding_button].DrawRectY, theSprites[sliding_button].DrawRectW, theSprites[sliding_button].DrawRectH);
                                    AudioManager.PlaySound(eSfx.SLOT_POWERUP, false, 1.0f, 0.0f);
                                }
                                else
                                {
                                    for (i = 0; i < 3; i++)
                                    {
                                        if (selected_power_ups[i] == sliding_button)
                                        {
                                            options_changed = 1;
                                            selected_power_ups[i] = 0;
                                        }
                                    }
                                }
                                // All icons go back to their list positions, then the equipped
                                // ones are placed on their slots again, so the screen matches
                                // selected_power_ups after any change.
                                for (i = (int)eSprites.POWERUP_DIAMOND_SLOT; i <= (int)eSprites.POWERUP_DECOY_3; i++)
                                {
                                    theSprites[i].PositionX = theSprites[i].OriginalPositionX;
                                    theSprites[i].PositionY = theSprites[i].OriginalPositionY;
                                }
                                for (i = 0; i < 3; i++)
                                {
                                    var selected = selected_power_ups[i];
                                    if (selected > 0)
                                    {
                                        theSprites[selected].PositionX = theSprites[(int)eSprites.POWERUP_SLOT_1 + i].PositionX + 32;
                                        theSprites[selected].PositionY = theSprites[(int)eSprites.POWERUP_SLOT_1 + i].PositionY + 32;
                                    }
                                }
                            }
                        }
                        // newbutt is set to POWERUP_DIAMOND_SLOT, which no page switch below
                        // handles. This stops the drop from also counting as a tap, and the
                        // page-change block reads this value to suppress transition sounds.
                        sliding_button = -1;
                        newbutt = eSprites.POWERUP_DIAMOND_SLOT;
                    }
                }

                switch (gameState)
                {
                    case eGameState.FRONT_PAGE:
                        switch (newbutt)
                        {
                            // The first Play goes through both help pages before the holding page;
                            // later Plays go straight there.
                            case eSprites.FRONTPAGE_PLAY:
                                if (done_first_time_page == 0)
                                {
                                    done_first_time_page = 2;
                                    gameState = eGameState.HELP_1_PAGE;
                                }
                                else
                                {
                                    gameState = eGameState.HOLDING_PAGE;
                                }
                                break;
                            case eSprites.FRONTPAGE_HELP:
                                done_first_time_page = 1;
                                gameState = eGameState.HELP_1_PAGE;
                                break;
                            // Before the audio page opens, its buttons are placed from the stored
                            // volumes at 25 pixels per step. For example, volume 6 is 150 pixels
                            // along the track.
                            case eSprites.FRONTPAGE_SFX_OPTIONS:
                                theSprites[(int)eSprites.SFX_OPTIONS_SFX_BUTTON].PositionX = (AudioManager.SFX_Volume*25) + slider_start_x1;
                                theSprites[(int)eSprites.SFX_OPTIONS_BGM_BUTTON].PositionX = (AudioManager.BGM_Volume*25) + slider_start_x1;
                                gameState = eGameState.SFX_OPTIONS_PAGE;
                                break;
                            // Before the controls page opens, its buttons are placed from the
                            // stored settings, the reverse of the conversions in the
                            // CONTROL_OPTIONS_PAGE case. Size 200 gives 250 pixels, dead zone 10
                            // gives 50, and tilt mode moves the toggle 64 pixels right.
                            case eSprites.FRONTPAGE_CONTROL_OPTIONS:
                                theSprites[(int)eSprites.CONTROL_OPTIONS_SCALE_BUTTON].PositionX = InputManager.INPUT_VirtualSize * 5 / 4 + slider_start_x2;
                                theSprites[(int)eSprites.CONTROL_OPTIONS_ZONE_BUTTON].PositionX = InputManager.INPUT_VirtualDeadZone * 5 + slider_start_x2;
                                theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_SCALE_BUTTON].PositionX = InputManager.INPUT_TiltScale * 5 / 4 + slider_start_x2;
                                if (InputManager.INPUT_Type == 0)
                                {
                                    theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_BUTTON].PositionX = slider_start_x3;
                                }
                                else
                                {
                                    theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_BUTTON].PositionX = slider_start_x3+64;
                                }
                                gameState = eGameState.CONTROL_OPTIONS_PAGE;
                                break;
                        }
                        break;
                    case eGameState.HOLDING_PAGE:
                        switch (newbutt)
                        {
                            case eSprites.HOLDING_PLAY_BUTTON:
                                StartLevel(1);
                                break;
                            case eSprites.HOLDING_LEVEL_BUTTON:
                                gameState = eGameState.GAMEMODE_PAGE;
                                break;
                            case eSprites.HOLDING_SLOT_1:
                            case eSprites.HOLDING_SLOT_2:
                            case eSprites.HOLDING_SLOT_3:
                                gameState = eGameState.POWERUP_PAGE;
                                break;
                            case eSprites.HOLDING_COSTUME:
                                gameState = eGameState.COSTUME_PAGE;
                                break;
                            case eSprites.HOLDING_GO_BACK_BUTTON:
                                gameState = eGameState.FRONT_PAGE;
                                had_a_capture = 1;
                                break;
                        }
                        break;
                    // Tints costume icons on every frame: black at 0.6 alpha for unowned ones the
                    // player cannot afford, grey at 0.6 for affordable ones, and full white for
                    // owned ones.
                    case eGameState.COSTUME_PAGE:
                        for (i = (int)eSprites.COSTUME_COSTUME_1; i <= (int)eSprites.COSTUME_COSTUME_6; i++)
                        {
                            var x = i - (int)eSprites.COSTUME_COSTUME_1;
                            if (purchased_jumpsuits[x] == 0)
                            {
                                if (cost_jumpsuits[x] > total_gems)
                                {
                                    theSprites[i].col.X = 0;
                                    theSprites[i].col.Y = 0;
                                    theSprites[i].col.Z = 0;
                                    theSprites[i].alpha = 0.6f;
                                }
                                else
                                {
                                    theSprites[i].col.X = 0.7f;
                                    theSprites[i].col.Y = 0.7f;
                                    theSprites[i].col.Z = 0.7f;
                                    theSprites[i].alpha = 0.6f;
                                }
                            }
                            else
                            {
                                theSprites[i].col.X = 1;
                                theSprites[i].col.Y = 1;
                                theSprites[i].col.Z = 1;
                                theSprites[i].alpha = 1;
                            }
                        }
                        // The dragged sprite follows the finger: X matches the touch, and Y keeps
                        // the vertical offset taken at touch-down, less 32. Costume icons are
                        // shown at double size while dragged.
                        if (sliding_button >= 0)
                        {
                            theSprites[sliding_button].PositionX = px;
                            theSprites[sliding_button].PositionY = py + slider_diff_y-32;
                            if (sliding_button != (int)eSprites.COSTUME_DIAMOND_SLOT)
                            {
                                theSprites[sliding_button].ScaleX = 2;
                                theSprites[sliding_button].ScaleY = 2;
                            }
                        }
                        else
                        {
                            switch (newbutt)
                            {
                                case eSprites.COSTUME_GO_BACK_BUTTON:
                                    // Leaving a shop or options page saves only when something
                                    // changed since the page was opened.
                                    if (options_changed != 0)
                                    {
                                        options_changed = 0;
                                        theSaveGame.Save();
                                    }
                                    gameState = eGameState.HOLDING_PAGE;
                                    had_a_capture = 1;
                                    break;
                            }
                        }
                        break;
                    // Mode buttons use the same tinting as costumes, with grey 0.6 for affordable
                    // unbought modes. Owned modes are chosen by tapping in the switch below.
                    case eGameState.GAMEMODE_PAGE:
                        for (i = (int)eSprites.GAMEMODE_SURVIVAL_BUTTON; i <= (int)eSprites.GAMEMODE_HIERARCHY_BUTTON; i++)
                        {
                            var x = i - (int)eSprites.GAMEMODE_SURVIVAL_BUTTON;
                            if (purchased_levels[x] == 0)
                            {
                                if (cost_levels[x] > total_gems)
                                {
                                    theSprites[i].col.X = 0;
                                    theSprites[i].col.Y = 0;
                                    theSprites[i].col.Z = 0;
                                    theSprites[i].alpha = 0.6f;
                                }
                                else
                                {
                                    theSprites[i].col.X = 0.6f;
                                    theSprites[i].col.Y = 0.6f;
                                    theSprites[i].col.Z = 0.6f;
                                    theSprites[i].alpha = 0.6f;
                                }
                            }
                            else
                            {
                                theSprites[i].col.X = 1;
                                theSprites[i].col.Y = 1;
                                theSprites[i].col.Z = 1;
                                theSprites[i].alpha = 1;
                            }
                        }
                        if (sliding_button >= 0)
                        {
                            theSprites[sliding_button].PositionX = px;
                            theSprites[sliding_button].PositionY = py + slider_diff_y-32;
                        }
                        else
                        {
                            switch (newbutt)
                            {
                                // Tapping an owned mode that isn't already chosen selects it,
                                // copies its picture to the mode slot and to the holding page's
                                // level button, and marks options for saving.
                                case eSprites.GAMEMODE_SURVIVAL_BUTTON:
                                    if ((purchased_levels[0] != 0) && (level_id != 0))
                                    {
                                        level_id = 0;
                                        options_changed = 1;
                                        int v = (int)newbutt;
                                        theSprites[(int)eSprites.GAMEMODE_COSTUME_SLOT].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        theSprites[(int)eSprites.HOLDING_LEVEL_BUTTON].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        AudioManager.PlaySound(eSfx.SLOT_POWERUP, false, 1.0f, 0.0f);
                                    }
                                    break;
                                case eSprites.GAMEMODE_BLUE_VS_RED_BUTTON:
                                    if ((purchased_levels[1] != 0) && (level_id != 1))
                                    {
                                        level_id = 1;
                                        options_changed = 1;
                                        int v = (int)newbutt;
                                        theSprites[(int)eSprites.GAMEMODE_COSTUME_SLOT].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        theSprites[(int)eSprites.HOLDING_LEVEL_BUTTON].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        AudioManager.PlaySound(eSfx.SLOT_POWERUP, false, 1.0f, 0.0f);
                                    }
                                    break;
                                case eSprites.GAMEMODE_HIERARCHY_BUTTON:
                                    if ((purchased_levels[2] != 0) && (level_id != 2))
                                    {
                                        level_id = 2;
                                        options_changed = 1;
                                        int v = (int)newbutt;
                                        theSprites[(int)eSprites.GAMEMODE_COSTUME_SLOT].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        theSprites[(int)eSprites.HOLDING_LEVEL_BUTTON].SetDrawRect(theSprites[v].DrawRectX, theSprites[v].DrawRectY, theSprites[v].DrawRectW, theSprites[v].DrawRectH);
                                        AudioManager.PlaySound(eSfx.SLOT_POWERUP, false, 1.0f, 0.0f);
                                    }
                                    break;
                                case eSprites.GAMEMODE_GO_BACK_BUTTON:
                                    if (options_changed != 0)
                                    {
                                        options_changed = 0;
                                        theSaveGame.Save();
                                    }
                                    gameState = eGameState.HOLDING_PAGE;
                                    had_a_capture = 1;
                                    break;
                            }
                        }
                        break;
                    case eGameState.POWERUP_PAGE:
                        // Unowned powerup icons are always drawn dark. Whether one is affordable
                        // is shown by the price tag Render draws over it.
                        for (i = (int)eSprites.POWERUP_ARMOUR_1; i <= (int)eSprites.POWERUP_DECOY_3; i++)
                        {
                            var x = i - (int)eSprites.POWERUP_ARMOUR_1;
                            if (purchased_power_ups[x] == 0)
                            {
                                theSprites[i].col.X = 0;
                                theSprites[i].col.Y = 0;
                                theSprites[i].col.Z = 0;
                                theSprites[i].alpha = 0.6f;
                            }
                            else
                            {
                                theSprites[i].col.X = 1;
                                theSprites[i].col.Y = 1;
                                theSprites[i].col.Z = 1;
                                theSprites[i].alpha = 1;
                            }
                        }

                        if (sliding_button >= 0)
                        {
                            theSprites[sliding_button].PositionX = px;
                            theSprites[sliding_button].PositionY = py + slider_diff_y-32;
                            if (sliding_button != (int)eSprites.POWERUP_DIAMOND_SLOT)
                            {
                                theSprites[sliding_button].ScaleX = 2;
                                theSprites[sliding_button].ScaleY = 2;
                            }
                        }
                        else
                        {
                            switch (newbutt)
                            {
                                case eSprites.POWERUP_GO_BACK_BUTTON:
                                    if (options_changed != 0)
                                    {
                                        options_changed = 0;
                                        theSaveGame.Save();
                                    }

                                    gameState = eGameState.HOLDING_PAGE;
                                    had_a_capture = 1;
                                    break;
                            }
                        }
                        break;
                    // The first help page's back button moves on to the second help page.
                    case eGameState.HELP_1_PAGE:
                        switch (newbutt)
                        {
                            case eSprites.HELP_1_GO_BACK_BUTTON:
                                gameState = eGameState.HELP_2_PAGE;
                                break;
                        }
                        break;
                    case eGameState.HELP_2_PAGE:
                        switch (newbutt)
                        {
                            case eSprites.HELP_2_GO_BACK_BUTTON:
                                // done_first_time_page 2 means the help was opened by the first
                                // Play, so the tour carries on to the holding page.
                                if (done_first_time_page == 2)
                                {
                                    gameState = eGameState.HOLDING_PAGE;
                                }
                                else
                                {
                                    gameState = eGameState.FRONT_PAGE;
                                    had_a_capture = 1;
                                }
                                break;
                        }
                        break;
                    // Works out the button's intended offset from the track start as finger X plus
                    // the touch-down offset, clamps it to 0 to 250 and snaps it to 25-pixel steps,
                    // giving a volume from 0 to 10. An offset of 137 becomes step 5: the button
                    // moves to 125 and the float volume becomes 0.5. A sample sound or new BGM
                    // level is applied only when the step changes.
                    case eGameState.SFX_OPTIONS_PAGE:
                        if (sliding_button >= 0)
                        {
                            options_changed = 1;
                            int diff = (int)(px + slider_diff_x - slider_start_x1);
                            if (diff < 0)
                            {
                                diff = 0;
                            }
                            if (diff > 25 * 10)
                            {
                                diff = 25 * 10;
                            }
                            diff /= 25;
                            theSprites[sliding_button].PositionX = diff * 25 + slider_start_x1;
                            if (sliding_button == (int)eSprites.SFX_OPTIONS_SFX_BUTTON)
                            {
                                if (AudioManager.SFX_Volume != diff)
                                {
                                    AudioManager.SFX_Volume = diff;
                                    AudioManager.SFX_Volumef = AudioManager.SFX_Volume * 0.1f;
                                    AudioManager.PlaySound(eSfx.GEM_TO_STASH, false, 1.0f, 0.0f);
                                }
                            }
                            else
                            {

                                if (AudioManager.BGM_Volume != diff)
                                {
                                    AudioManager.BGM_Volume = diff;
                                    AudioManager.BGM_Volumef = AudioManager.BGM_Volume * 0.1f;
                                    AudioManager.SetBgmVolume(1.0f);
                                }
                            }
                        }
                        else
                        {
                            switch (newbutt)
                            {
                                case eSprites.SFX_OPTIONS_GO_BACK_BUTTON:
                                    gameState = eGameState.FRONT_PAGE;
                                    had_a_capture = 1;
                                    if (options_changed != 0)
                                    {
                                        options_changed = 0;
                                        theSaveGame.Save();
                                    }
                                    break;
                            }
                        }
                        break;
                    // The same drag offset is clamped to 0 to 250 pixels without snapping. Size
                    // and tilt scale use 4/5 of it (0 to 200; 250 gives 200). The dead zone uses a
                    // fifth of it (0 to 50).
                    case eGameState.CONTROL_OPTIONS_PAGE:
                        if (sliding_button >= 0)
                        {
                            options_changed = 1;
                            int diff = (int)(px + slider_diff_x - slider_start_x2);
                            if (diff < 0)
                            {
                                diff = 0;
                            }
                            if (diff > 50 * 5)
                            {
                                diff = 50 * 5;
                            }
                            theSprites[sliding_button].PositionX = diff + slider_start_x2;
                            switch (sliding_button)
                            {
                                case (int)eSprites.CONTROL_OPTIONS_SCALE_BUTTON:
                                    diff *= 4;
                                    diff /= 5;
                                    InputManager.INPUT_VirtualSize = diff;
                                    break;
                                case (int)eSprites.CONTROL_OPTIONS_TILT_SCALE_BUTTON:
                                    diff *= 4;
                                    diff /= 5;
                                    InputManager.INPUT_TiltScale = diff;
                                    break;
                                case (int)eSprites.CONTROL_OPTIONS_ZONE_BUTTON:
                                    diff /= 5;
                                    InputManager.INPUT_VirtualDeadZone = diff;
                                    break;
                                // The tilt toggle is measured from slider_start_x3 instead. Under
                                // 30 pixels switches to touch/pad input with the button at the
                                // start; 30 or more switches to tilt with the button 60 pixels
                                // along, replacing the position written above.
                                default:
                                    diff = (int)(px + slider_diff_x - slider_start_x3);
                                    if (diff < 30)
                                    {
                                        InputManager.INPUT_Type = 0;
                                        diff = 0;
                                    }
                                    else
                                    {
                                        InputManager.INPUT_Type = 1;
                                        diff = 60;
                                    }
                                    theSprites[sliding_button].PositionX = diff + slider_start_x3;
                                    break;
                            }
                        }
                        else
                        {
                            switch (newbutt)
                            {
                                // Records the current tilt as neutral by storing acceleration
                                // times 100 as an integer. Play later scales it back by 0.01, so
                                // 0.237 is stored as 23 and used as 0.23.
                                case eSprites.CONTROL_OPTIONS_TILT_CENTRE:
                                    var s_motion = Motion.GetData(0);
                                    Vector3 accn = s_motion.Acceleration;
                                    InputManager.INPUT_TiltCentreX = (int)(accn.X * 100);
                                    InputManager.INPUT_TiltCentreY = (int)(accn.Y * 100);
                                    options_changed = 1;
                                    break;
                                case eSprites.CONTROL_OPTIONS_GO_BACK_BUTTON:
                                    gameState = eGameState.FRONT_PAGE;
                                    had_a_capture = 1;
                                    if (options_changed != 0)
                                    {
                                        options_changed = 0;
                                        theSaveGame.Save();
                                    }
                                    break;
                            }
                        }
                        break;
                    case eGameState.GAMEOVER_PAGE:
                        {
                            // All four bonus captions are hidden each frame, and the current stage
                            // shows only its own.
                            theSprites[(int)eSprites.GAMEOVER_SCORE_BONUS_TEXT].alpha = 0;
                            theSprites[(int)eSprites.GAMEOVER_TIME_BONUS_TEXT].alpha = 0;
                            theSprites[(int)eSprites.GAMEOVER_COLLECTED_TEXT].alpha = 0;
                            theSprites[(int)eSprites.GAMEOVER_TOTAL_BONUS_TEXT].alpha = 0;
                            // Reveal stages: 0 waits 1 second; 1, 3 and 5 show a caption for 0.5
                            // seconds; 2, 4 and 6 pay out collected, score and time gems and then
                            // wait 0.3 seconds once their count reaches zero; any later stage
                            // shows the total caption.
                            switch (game_over_sequence)
                            {
                                case 0:
                                    game_over_timer += dT;
                                    if (game_over_timer > 1.0f)
                                    {
                                        game_over_timer = 0;
                                        game_over_sequence++;
                                    }
                                    break;
                                case 1:
                                    theSprites[(int)eSprites.GAMEOVER_COLLECTED_TEXT].alpha = 1;
                                    game_over_timer += dT;
                                    if (game_over_timer > 0.5f)
                                    {
                                        game_over_timer = 0;
                                        game_over_sequence++;
                                    }
                                    break;
                                case 2:
                                    theSprites[(int)eSprites.GAMEOVER_COLLECTED_TEXT].alpha = 1;
                                    // Every 0.2 seconds, moves 5 gems while more than 10 remain,
                                    // then 1 at a time. For 23 gems: 23, 18, 13, 8, then eight
                                    // single steps, which is 11 payouts over at least 2.2 seconds.
                                    // Each payout plays a sound and triggers a stash effect at a
                                    // fixed point.
                                    if (scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01] > 0)
                                    {
                                        game_over_timer += dT;
                                        if (game_over_timer > 0.2f)
                                        {
                                            game_over_timer = 0;
                                            if (scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01] > 10)
                                            {
                                                scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01] -= 5;
                                                total_gems += 5;
                                            }
                                            else
                                            {
                                                scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01]--;
                                                total_gems++;
                                            }
                                            AudioManager.PlaySound(eSfx.GEM_TO_STASH, false, 1.0f, 0.0f);
                                            gem_posn.X = 13;
                                            gem_posn.Z = 18;
                                            debris.Trigger(gem_posn, DebrisDefs.BONUS_STASH_01);
                                        }
                                    }
                                    else
                                    {
                                        game_over_timer += dT;
                                        if (game_over_timer > 0.3f)
                                        {
                                            game_over_timer = 0;
                                            game_over_sequence++;
                                        }
                                    }
                                    break;
                                case 3:
                                    theSprites[(int)eSprites.GAMEOVER_SCORE_BONUS_TEXT].alpha = 1;
                                    game_over_timer += dT;
                                    if (game_over_timer > 0.5f)
                                    {
                                        game_over_timer = 0;
                                        game_over_sequence++;
                                    }
                                    break;
                                case 4:
                                    theSprites[(int)eSprites.GAMEOVER_SCORE_BONUS_TEXT].alpha = 1;
                                    if (score_bonus_gems > 0)
                                    {
                                        game_over_timer += dT;
                                        if (game_over_timer > 0.2f)
                                        {
                                            game_over_timer = 0;
                                            if (score_bonus_gems > 10)
                                            {
                                                score_bonus_gems -= 5;
                                                total_gems += 5;
                                            }
                                            else
                                            {
                                                score_bonus_gems--;
                                                total_gems++;
                                            }
                                            AudioManager.PlaySound(eSfx.GEM_TO_STASH, false, 1.0f, 0.0f);
                                            gem_posn.X = 13;
                                            gem_posn.Z = 18;
                                            debris.Trigger(gem_posn, DebrisDefs.BONUS_STASH_01);
                                        }
                                    }
                                    else
                                    {
                                        game_over_timer += dT;
                                        if (game_over_timer > 0.3f)
                                        {
                                            game_over_timer = 0;
                                            game_over_sequence++;
                                        }
                                    }
                                    break;
                                case 5:
                                    theSprites[(int)eSprites.GAMEOVER_TIME_BONUS_TEXT].alpha = 1;
                                    game_over_timer += dT;
                                    if (game_over_timer > 0.5f)
                                    {
                                        game_over_timer = 0;
                                        game_over_sequence++;
                                    }
                                    break;
                                case 6:
                                    theSprites[(int)eSprites.GAMEOVER_TIME_BONUS_TEXT].alpha = 1;
                                    if (time_bonus_gems > 0)
                                    {
                                        game_over_timer += dT;
                                        if (game_over_timer > 0.2f)
                                        {
                                            game_over_timer = 0;
                                            if (time_bonus_gems > 10)
                                            {
                                                time_bonus_gems -= 5;
                                                total_gems += 5;
                                            }
                                            else
                                            {
                                                time_bonus_gems--;
                                                total_gems++;
                                            }
                                            AudioManager.PlaySound(eSfx.GEM_TO_STASH, false, 1.0f, 0.0f);
                                            gem_posn.X = 13;
                                            gem_posn.Z = 18;
                                            debris.Trigger(gem_posn, DebrisDefs.BONUS_STASH_01);
                                        }
                                    }
                                    else
                                    {
                                        game_over_timer += dT;
                                        if (game_over_timer > 0.3f)
                                        {
                                            game_over_timer = 0;
                                            game_over_sequence++;
                                        }
                                    }
                                    break;
                                default:
                                    theSprites[(int)eSprites.GAMEOVER_TOTAL_BONUS_TEXT].alpha = 1;
                                    break;
                            }
                            // Leaving early still pays out whatever the sequence has not moved
                            // yet. The gems are then saved, the level cleared and the holding page
                            // shown.
                            switch (newbutt)
                            {
                                case eSprites.GAMEOVER_GO_BACK_BUTTON:
                                    total_gems += scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01];
                                    total_gems += score_bonus_gems;
                                    total_gems += time_bonus_gems;
                                    scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01] = 0;
                                    score_bonus_gems = 0;
                                    time_bonus_gems = 0;
                                    theSaveGame.Save();
                                    CleanLevel();
                                    gameState = eGameState.HOLDING_PAGE;
                                    had_a_capture = 1;
                                    break;
                            }
                        }
                        break;
                    case eGameState.PAUSED_PAGE:
                        // No game updates run while paused, because the playing case is not
                        // reached, and step_time is held at 0.
                        step_time = 0;
                        switch (newbutt)
                        {
                            case eSprites.PAUSE_RESUME_BUTTON:
                                gameState = eGameState.PLAYING_PAGE;
                                fade_in_out = 1;
                                break;
                            case eSprites.PAUSE_RESTART_BUTTON:
                                // Restarts on the same island.
                                StartLevel(0);
                                break;
                            case eSprites.PAUSE_QUIT_BUTTON:
                                // Quitting sets the fade going from the pause dim of 100, so the
                                // overlay fades out over the game-over page.
                                fade_in_out = 1;
                                GameOver();
                                break;
                        }
                        break;
                    case eGameState.PLAYING_PAGE:
                        // HUD taps and the ambient loop are active only while not captured and
                        // once game_time reaches 1.7. HUD taps are acted on only while
                        // touch_started is below 2.
                        if ((recaptured < 2) && (game_time >= 1.7f))
                        {
                            AudioManager.PlaySound(eSfx.AMBI_LOOP, true, 1.0f, 0.0f);
                            if (touch_started < 2)
                            {
                                switch (newbutt)
                                {
                                    case eSprites.HUD_PAUSE:
                                        AudioManager.StopSound((int)eSfx.AMBI_LOOP);

                                        gameState = eGameState.PAUSED_PAGE;
                                        // Mode 2 holds the overlay at alpha 100 out of 255, about
                                        // 39 percent, for as long as the game stays paused.
                                        fade_in_out = 2;
                                        fader = 100;
                                        break;
                                    case eSprites.HUD_SLOT_1:
                                    case eSprites.HUD_SLOT_2:
                                    case eSprites.HUD_SLOT_3:
                                        // HUD_SLOT_1 to HUD_SLOT_3 map to slot indices 0 to 2 for
                                        // the player.
                                        thePlayer.TriggerPowerup((int)newbutt- (int)eSprites.HUD_SLOT_1);
                                        break;
                                }
                            }
                        }

                        // Capture happens in two phases: the first frame at 1 triggers the
                        // player's capture reaction, then every frame at 2 or more clears bullets
                        // and counts toward GameOver at 3.5 seconds.
                        if (recaptured == 1)
                        {
                            recaptured = 2;
                            stop_time = 0;
                            thePlayer.Captured();
                        }
                        if (recaptured >= 2)
                        {
                            AudioManager.StopSound((int)eSfx.AMBI_LOOP);
                            theBullets.Clear();

                            stop_time += dT;
                            if (stop_time >= 3.5f)
                            {
                                GameOver();
                            }
                        }

                        // The script is processed before the clocks advance. done_wave_0_a is
                        // raised only after this call, so all wave-0 entries reached on the same
                        // call can still start.
                        if (recaptured < 2)
                        {
                            ProcessLevel(cur_level);
                            if (done_wave_0_b != 0)
                            {
                                done_wave_0_a = 1;
                            }
                            game_time += dT;
                            wave_time += dT;
                            // With no active tanks, wave_time jumps by 10 so the next timed spawn
                            // happens at once for rates of 10 or less. With exactly one active,
                            // time counts double.
                            if (tanks.active_tanks_3 < 1)
                            {
                                wave_time += 10;
                            }
                            else if (tanks.active_tanks_3 < 2)
                            {
                                wave_time +=  dT;
                            }
                            gem_time +=  dT;


                            // Steering starts only after game_time reaches 1.7. Touch steering is
                            // the distance from the anchor divided by INPUT_VirtualSize, and any
                            // axis within the dead zone gives 0. With size 100 and a finger 150
                            // pixels right of the anchor, diffx is 1.5.
                            if (game_time >= 1.7f)
                            {
                                float diffx = 0;
                                float diffy = 0;

                                if (touch_started != 0)
                                {
                                    float diff = px - slider_diff_x;
                                    if ((diff < -InputManager.INPUT_VirtualDeadZone) || (diff > InputManager.INPUT_VirtualDeadZone))
                                    {
                                        diffx = diff / InputManager.INPUT_VirtualSize;
                                    }
                                    diff = py - slider_diff_y;
                                    if ((diff < -InputManager.INPUT_VirtualDeadZone) || (diff > InputManager.INPUT_VirtualDeadZone))
                                    {
                                        diffy = diff / InputManager.INPUT_VirtualSize;
                                    }
                                }
                                else
                                {
                                    // Without touch, the left stick is used, or the right stick if
                                    // the left is within 0.1 on both axes, or the d-pad at full
                                    // deflection if both sticks are idle.
                                    diffx = input_gamepad.AnalogLeftX;
                                    diffy = input_gamepad.AnalogLeftY;
                                    if ((System.Math.Abs(diffx) < 0.1f) && (System.Math.Abs(diffy) < 0.1f))
                                    {
                                        diffx = input_gamepad.AnalogRightX;
                                        diffy = input_gamepad.AnalogRightY;
                                        if ((System.Math.Abs(diffx) < 0.1f) && (System.Math.Abs(diffy) < 0.1f))
                                        {
                                            if ((input_gamepad.Scan & InputGamePadState.Left) != 0)
                                            {
                                                diffx = -1;
                                            }
                                            if ((input_gamepad.Scan & InputGamePadState.Right) != 0)
                                            {
                                                diffx = 1;
                                            }
                                            if ((input_gamepad.Scan & InputGamePadState.Up) != 0)
                                            {
                                                diffy = -1;
                                            }
                                            if ((input_gamepad.Scan & InputGamePadState.Down) != 0)
                                            {
                                                diffy = 1;
                                            }
                                        }
                                    }

                                    // Tilt mode replaces every pad value with acceleration less
                                    // the stored centre, times (TiltScale * 0.07 + 1). Y is
                                    // negated. TiltScale 100 gives a factor of 8.
                                    if (InputManager.INPUT_Type == 1)
                                    {
                                        var s_motion = Motion.GetData(0);
                                        Vector3 accn = s_motion.Acceleration;
                                        float tiltfactor = InputManager.INPUT_TiltScale * 0.07f + 1;
                                        diffx = (accn.X - InputManager.INPUT_TiltCentreX * 0.01f) * tiltfactor;
                                        diffy = -(accn.Y - InputManager.INPUT_TiltCentreY * 0.01f) * tiltfactor;

                                    }
                                }
                                 thePlayer.accn.X = diffx;
                                 thePlayer.accn.Z = diffy;
                            }
                        }

                        // A slowdown halves the time step passed to tanks and bullets only. The
                        // clocks above have already advanced at full rate, and thePlayer.Update
                        // takes no time argument.
                        if (thePlayer.slowdown_timer > 0)
                        {
                            dT *= 0.5f;
                        }
                        theTanks.Update(dT);
                        theBullets.Update(dT);
                        thePlayer.Update();
                        break;
                }

                // Runs once per change of page or mode. Starting a game plays the start sound, a
                // back button plays the go-back sound, and moving between menu pages plays the
                // select sound. Moves into or out of loading or playing otherwise stay silent, as
                // does anything after a drag drop.
                if (gameState != lastgameState)
                {
                    page_change_alpha = 0;

                    if (newbutt != eSprites.POWERUP_DIAMOND_SLOT)
                    {
                        if (gameState == eGameState.PLAYING_PAGE)
                        {
                            AudioManager.PlaySound(eSfx.GAME_START, false, 1.0f, 0.0f);
                        }
                        else if (had_a_capture == 1)
                        {
                            AudioManager.PlaySound(eSfx.MENU_GOBACK, false, 1.0f, 0.0f);
                        }
                        else if ((gameState != eGameState.LOADING_UP) && (lastgameState != eGameState.LOADING_UP) && (gameState != eGameState.PLAYING_PAGE) && (lastgameState != eGameState.PLAYING_PAGE))    // and not picking things in scene or going to menu
                        {
                            AudioManager.PlaySound(eSfx.MENU_SELECT, false, 1.0f, 0.0f);
                        }
                    }

                    // Sets up theStats for the new page, and the front page also starts the
                    // background music. Pages without a case get theStats.Clear.
                    switch (gameState)
                    {
                        case eGameState.HOLDING_PAGE:
                            theStats.SetHoldingPage();
                            break;
                        case eGameState.COSTUME_PAGE:
                            theStats.SetCostumePage();
                            break;
                        case eGameState.FRONT_PAGE:
                            AudioManager.PlayBgm(0,1);
                            theStats.SetFrontPage();
                            break;
                        case eGameState.GAMEOVER_PAGE:
                            theStats.SetGameOverPage();
                            break;
                        case eGameState.HELP_1_PAGE:
                            theStats.SetHelp1Page();
                            break;
                        case eGameState.HELP_2_PAGE:
                            theStats.SetHelp2Page();
                            break;
                        default:
                            theStats.Clear();
                            break;
                    }
                    lastgameState = gameState;
                }
            }

            // Runs on every Update, loading included, passing the current state to every sprite
            // created so far.
            for (i = 0; i < (int)eSprites.MAX; i++)
            {
                if (theSprites[i] != null)
                {
                    theSprites[i].SetVisibleBasedOnPage((int)gameState);
                }
            }
		    return true;
	    }

        // app draw
        public bool Render( )
        {
            // Draws the 3D layer, then the fade overlay, then 2D sprites and numbers, and finally
            // the scores before swapping buffers. It reads state that Update left behind and
            // changes some visibility and alpha values itself.
            GameData.SetParams();

            // Playing and paused draw the game world: solid objects with depth testing and depth
            // writes, then blended objects that are depth-tested without writing depth, so they do
            // not hide each other.
            if ((gameState == eGameState.PLAYING_PAGE) || (gameState == eGameState.PAUSED_PAGE))
            {
                graphics.Enable(EnableMode.DepthTest);
                graphics.SetDepthFunc(DepthFuncMode.LEqual, true);
                theTanks.RenderSolid();
                thePlayer.RenderSolid();
                theBullets.RenderSolid();
                theDebris.RenderSolid();

                graphics.Enable(EnableMode.Blend);
                graphics.SetDepthFunc(DepthFuncMode.LEqual, false);
                theTanks.RenderBlend();
                thePlayer.RenderBlend();
                theBullets.RenderBlend();
                theDebris.RenderBlend();
            }
            else
            {
                // During loading only blending is enabled and no 3D objects are drawn. Menu pages
                // draw theStats and debris with the same solid-then-blended order.
                if (gameState == eGameState.LOADING_UP)
                {
                    graphics.Enable(EnableMode.Blend);
                    graphics.SetDepthFunc(DepthFuncMode.LEqual, false);
                }
                else
                {
					graphics.Enable(EnableMode.DepthTest);
					graphics.SetDepthFunc(DepthFuncMode.LEqual, true);
					theStats.RenderSolid();
					theDebris.RenderSolid();

					graphics.Enable(EnableMode.Blend);
					graphics.SetDepthFunc(DepthFuncMode.LEqual, false);
					theStats.RenderBlend();
					theDebris.RenderBlend();
				}
			}

			// The 2D pass uses plain alpha blending with no depth test or face culling.
			graphics.Disable(EnableMode.DepthTest);
			graphics.Disable(EnableMode.CullFace);
			graphics.SetBlendFunc(BlendFuncMode.Add, BlendFuncFactor.SrcAlpha, BlendFuncFactor.OneMinusSrcAlpha);

			// fader goes in the top byte of the fill colour with the lower bytes zero. At 100 that
			// is 0x64000000. Once fader reaches 0 or below, fading turns off.
			if (fade_in_out != 0)
			{
				if (fade_in_out == 1)
				{
					fader -= 6;
				}

				if (fader > 0)
				{
					Graphics2D.FillRect((uint)(fader << 24), 0, 0, graphics.Screen.Width, graphics.Screen.Height);
				}
				else
				{
					fade_in_out = 0;
				}
			}

			Graphics2D.StartDrawSprites();

			// Offset from a score plate's X to the right-aligned last digit of the number drawn on
			// it.
			float align_half_width = 160;
			if (gameState == eGameState.PLAYING_PAGE)
			{
				int draw_stash = 0;
				// Recharge display for each slot. Nothing is drawn before game_time 1.7 or after
				// capture, because v stays 0 and the slot is hidden. Speed icons (4 to 6) get no
				// ring.
				for (int i = 0; i < 3; i++)
				{
					var sprite_index = (int)eSprites.HUD_SLOT_1 + i;
					int v = 0;

					// show the active items
					if ((recaptured < 2) && (game_time >= 1.7f))
					{
						v = selected_power_ups[i];
					}
					if (v > 0)
					{
						float f = 1.0f;
						// For armour and the last three groups, the idle frame is HUD_CHARGE_13,
						// or HUD_CHARGE_12 for values above 6, which also turns on the hint text.
						if ((v < 4) || (v > 6))
						{
							var sprite_number = (int)eSprites.HUD_CHARGE_13;
							if (v > 6)
							{
								sprite_number--;

								draw_stash = 1;
							}
							var cur_recharge = thePlayer.cur_recharge[i];
							var max_recharge = thePlayer.max_recharge[i];
							// While recharging, the frame is chosen from cur * 12 / max clamped to
							// 0 to 11, and the icon is drawn at half alpha. cur 3 of max 12 gives
							// 3, which is HUD_CHARGE_08; cur equal to max gives 12, clamped to 11,
							// which is HUD_CHARGE_00.
							if ((cur_recharge > 0) && (max_recharge > 0))
							{
								sprite_number = (int)(cur_recharge * 12 / max_recharge);

								if (sprite_number > 11)
								{
									sprite_number = 11;
								}
								else if (sprite_number < 0)
								{
									sprite_number = 0;
								}
								sprite_number = (int)eSprites.HUD_CHARGE_11 - sprite_number;
								Graphics2D.DrawSprite(theSprites[sprite_number], theSprites[sprite_index].PositionX, 0, 1, 1);
								f = 0.5f;
							}
							else
							{
								Graphics2D.DrawSprite(theSprites[sprite_number], theSprites[sprite_index].PositionX, 0, 1, 1);
							}
						}

						theSprites[sprite_index].alpha = f;
					}
					else
					{
						// Empty slots are hidden again on every Render call.
						theSprites[sprite_index].Visible = false;
					}
				}
				if ((done_tapped_powerup == 0) && (draw_stash != 0))
				{
					Graphics2D.DrawSprite(theSprites[(int)eSprites.HUD_POWERUP_USE_TEXT], 0, 0, 1, 1);
				}

				// The pause button, slot icons and score plate are drawn here directly. The score
				// is then drawn right-aligned 160 pixels into its plate.
				for (int i = (int)eSprites.HUD_PAUSE; i <= (int)eSprites.HUD_SCORE_PLATE; i++)
				{
					Graphics2D.DrawSprite(theSprites[i], 0, 0, 0, 1);
				}

				DrawANumber(scores.the_score, theSprites[(int)eSprites.HUD_SCORE_PLATE].PositionX + align_half_width, 11, 0.6f, 0);
			}
			else
			{
				int set_draw_total_gems_pos = -1;

                // Ramps the price-tag alpha up after a page change, as set up in Update.
                page_change_alpha += 0.06f;
                if (page_change_alpha > 1)
                {
                    page_change_alpha = 1;
                }

                switch (gameState)
                {
                    // Only the equipped slots show an icon on the holding page.
                    case eGameState.HOLDING_PAGE:
                        for (int i = 0; i < 3; i++)
                        {
                            if (selected_power_ups[i] == 0)
                            {
                                theSprites[(int)eSprites.HOLDING_HUD_SLOT_1 + i].Visible = false;
                            }
                        }
                        break;
                    // Only the chosen mode's description is shown, and the score plate is hidden
                    // until that mode has a best score. Dragging an unbought mode lights up the
                    // diamond slot as a drop target.
                    case eGameState.GAMEMODE_PAGE:
                        for (int i = 0; i < 3; i++)
                        {
                            if (i != level_id)
                            {
                                theSprites[(int)eSprites.GAMEMODE_1_HELP_TEXT + i].Visible = false;
                            }
                        }
                        if (scores.best_scores[level_id] == 0)
                        {
                            theSprites[(int)eSprites.GAMEMODE_SCORE_PLATE_1].Visible = false;
                        }
                        if ((sliding_button >= ((int)eSprites.GAMEMODE_SURVIVAL_BUTTON)) && (sliding_button <= ((int)eSprites.GAMEMODE_HIERARCHY_BUTTON)))
                        {

                            int j = sliding_button - ((int)eSprites.GAMEMODE_SURVIVAL_BUTTON);
                            if (purchased_levels[j] == 0)
                            {
                                Graphics2D.DrawSprite(theSprites[(int)eSprites.STASH_LIGHT], theSprites[(int)eSprites.GAMEMODE_DIAMOND_SLOT].PositionX - 32, theSprites[(int)eSprites.GAMEMODE_DIAMOND_SLOT].MovePositionY - 32, 1, 1);
                            }
                        }

                        break;
                    // Only the indicator for the current input type is kept visible.
                    case eGameState.CONTROL_OPTIONS_PAGE:
                        if (InputManager.INPUT_Type != 0)
                        {
                            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_ON].Visible = false;
                        }
                        else
                        {
                            theSprites[(int)eSprites.CONTROL_OPTIONS_TILT_OFF].Visible = false;
                        }
                        break;
                    // While an icon is dragged, a glow marks where it can be dropped: the diamond
                    // slot for unbought icons, all three slots for owned ones. These glows are
                    // drawn before Graphics2D.DrawSprites, and the numbers after it.
                    case eGameState.POWERUP_PAGE:
                        if ((sliding_button >= ((int)eSprites.POWERUP_ARMOUR_1)) && (sliding_button <= ((int)eSprites.POWERUP_DECOY_3)))
                        {

                            int j = sliding_button - ((int)eSprites.POWERUP_ARMOUR_1);
                            if (purchased_power_ups[j] == 0)
                            {
                                Graphics2D.DrawSprite(theSprites[(int)eSprites.STASH_LIGHT], theSprites[(int)eSprites.POWERUP_DIAMOND_SLOT].PositionX - 32, theSprites[(int)eSprites.POWERUP_DIAMOND_SLOT].MovePositionY - 32, 1, 1);
                            }
                            else
                            {
                                Graphics2D.DrawSprite(theSprites[(int)eSprites.SLOT_LIGHT], theSprites[(int)eSprites.POWERUP_SLOT_1].PositionX - 32, theSprites[(int)eSprites.POWERUP_SLOT_1].MovePositionY - 32, 1, 1);
                                Graphics2D.DrawSprite(theSprites[(int)eSprites.SLOT_LIGHT], theSprites[(int)eSprites.POWERUP_SLOT_2].PositionX - 32, theSprites[(int)eSprites.POWERUP_SLOT_2].MovePositionY - 32, 1, 1);
                                Graphics2D.DrawSprite(theSprites[(int)eSprites.SLOT_LIGHT], theSprites[(int)eSprites.POWERUP_SLOT_3].PositionX - 32, theSprites[(int)eSprites.POWERUP_SLOT_3].MovePositionY - 32, 1, 1);
                            }
                        }
                        break;
                    case eGameState.COSTUME_PAGE:
                        if ((sliding_button >= ((int)eSprites.COSTUME_COSTUME_1)) && (sliding_button <= ((int)eSprites.COSTUME_COSTUME_6)))
                        {

                            int j = sliding_button - ((int)eSprites.COSTUME_COSTUME_1);
                            if (purchased_jumpsuits[j] == 0)
                            {
                                Graphics2D.DrawSprite(theSprites[(int)eSprites.STASH_LIGHT], theSprites[(int)eSprites.COSTUME_DIAMOND_SLOT].PositionX - 32, theSprites[(int)eSprites.COSTUME_DIAMOND_SLOT].MovePositionY - 32, 1, 1);
                            }
                            else
                            {
                                Graphics2D.DrawSprite(theSprites[(int)eSprites.SLOT_LIGHT], theSprites[(int)eSprites.COSTUME_COSTUME_SLOT].PositionX - 32, theSprites[(int)eSprites.COSTUME_COSTUME_SLOT].MovePositionY - 32, 1, 1);
                            }
                        }

                        break;
                }

                // The displayed total steps down toward the real one every 0.01 seconds: by 10
                // while more than 10 above, then by 1. Any increase snaps up at once. After
                // spending 200 of 250 gems, it takes 19 steps of 10 and then 10 steps of 1.
                draw_total_gems_timer -= update_dT;
                if (draw_total_gems_timer < 0)
                {
                    draw_total_gems_timer = 0.01f;
                    int wanted = draw_total_gems - total_gems;
                    if (wanted > 10)
                    {
                        draw_total_gems -= 10;
                    }
                    else if (wanted > 0)
                    {
                        draw_total_gems -= 1;
                    }
                    else
                    {
                        draw_total_gems = total_gems;
                    }
                }

                Graphics2D.DrawSprites();

                switch (gameState)
                {
                    default:
                        break;
                    // The game-over page shows the score, the seconds played since 1.7 (61.9 shows
                    // as 60), and, in the bonus slot, the count for the current reveal stage.
                    // Nothing is shown there in stage 0, and the total once the sequence has
                    // finished.
                    case eGameState.GAMEOVER_PAGE:
                        set_draw_total_gems_pos = (int)eSprites.GAMEOVER_DIAMOND_SLOT;

                        int center = graphics.Screen.Width / 2;
                        DrawANumber(scores.the_score, theSprites[(int)eSprites.GAMEOVER_SCORE_PLATE_1].PositionX + align_half_width, theSprites[(int)eSprites.GAMEOVER_SCORE_PLATE_1].MovePositionY + 11, 0.6f, 0);
                        DrawANumber((int)(game_time - 1.7f), center + align_half_width+32 , theSprites[(int)eSprites.GAMEOVER_SCORE_PLATE_2].MovePositionY + 11, 0.6f, 0);

                        int shown_gems = -1;
                        switch (game_over_sequence)
                        {
                            default:
                                shown_gems = total_bonus_gems;
                                break;
                            case 0:
                                break;
                            case 1:
                                shown_gems = scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01];
                                break;
                            case 2:
                                shown_gems = scores.last_play_item_counts[(int)TankDefs.BONUS_GEM_01];
                                break;
                            case 3:
                                shown_gems = score_bonus_gems;
                                break;
                            case 4:
                                shown_gems = score_bonus_gems;
                                break;
                            case 5:
                                shown_gems = time_bonus_gems;
                                break;
                            case 6:
                                shown_gems = time_bonus_gems;
                                break;
                        }
                        if (shown_gems > 0)
                        {
                            DrawANumber(shown_gems, theSprites[(int)eSprites.GAMEOVER_BONUS_SLOT].PositionX + 30, theSprites[(int)eSprites.GAMEOVER_BONUS_SLOT].MovePositionY + 70 - 24, 0.6f, 1);
                        }
                        // update_dT is cleared after the gem counter has used it on this page.
                        update_dT = 0;
                        break;
                    case eGameState.POWERUP_PAGE:
                        theSprites[(int)eSprites.POWERUP_CAN_BUY].alpha = page_change_alpha;
                        theSprites[(int)eSprites.POWERUP_CANT_BUY].alpha = page_change_alpha;
                        set_draw_total_gems_pos = (int)eSprites.POWERUP_DIAMOND_SLOT;
                        // Each unowned icon gets a price tag: the can-buy or cannot-buy back at
                        // the icon, and its cost centred on it. The dragged icon's tag is drawn at
                        // double size to match the doubled icon.
                        for (int jj = (int)eSprites.POWERUP_ARMOUR_1; jj <= (int)eSprites.POWERUP_DECOY_3; jj++)
                        {
                            var j = jj - (int)eSprites.POWERUP_ARMOUR_1;
                            if (purchased_power_ups[j] == 0)
                            {
                                var scalex = 1.0f;
                                var scaley = 1.0f;
                                var scalez = 0.5f;
                                if (jj == sliding_button)
                                {
                                    scalex += 1;
                                    scaley += 1;
                                    scalez = 1;
                                }
                                if (cost_power_ups[j] > total_gems)
                                {
                                    Graphics2D.DrawSprite(theSprites[(int)eSprites.POWERUP_CANT_BUY], theSprites[jj].PositionX, theSprites[jj].MovePositionY, 1, scalex);
                                }
                                else
                                {
                                    Graphics2D.DrawSprite(theSprites[(int)eSprites.POWERUP_CAN_BUY], theSprites[jj].PositionX, theSprites[jj].MovePositionY, 1, scalex);
                                }
                                DrawANumber(cost_power_ups[j], theSprites[jj].PositionX + 4 * scalex, theSprites[jj].PositionY + 16 * scaley, scalez, 1);
                            }
                        }
                        break;
                    case eGameState.COSTUME_PAGE:
                        // The costume page reuses the powerup price-tag sprites with the same
                        // sizing rules.
                        theSprites[(int)eSprites.POWERUP_CAN_BUY].alpha = page_change_alpha;
                        theSprites[(int)eSprites.POWERUP_CANT_BUY].alpha = page_change_alpha;
                        set_draw_total_gems_pos = (int)eSprites.COSTUME_DIAMOND_SLOT;
                        for (int jj = (int)eSprites.COSTUME_COSTUME_1; jj <= (int)eSprites.COSTUME_COSTUME_6; jj++)
                        {
                            var j = jj - (int)eSprites.COSTUME_COSTUME_1;
                            if (purchased_jumpsuits[j] == 0)
                            {
                                var scalex = 1.0f;
                                var scaley = 1.0f;
                                var scalez = 0.5f;
                                if (jj == sliding_button)
                                {
                                    scalex += 1;
                                    scaley += 1;
                                    scalez = 1;
                                }
                                if (cost_jumpsuits[j] > total_gems)
                                {
                                    Graphics2D.DrawSprite(theSprites[(int)eSprites.POWERUP_CANT_BUY], theSprites[jj].PositionX, theSprites[jj].MovePositionY, 1, scalex);
                                }
                                else
                                {
                                    Graphics2D.DrawSprite(theSprites[(int)eSprites.POWERUP_CAN_BUY], theSprites[jj].PositionX, theSprites[jj].MovePositionY, 1, scalex);
                                }
                                DrawANumber(cost_jumpsuits[j], theSprites[jj].PositionX + 4 * scalex, theSprites[jj].PositionY + 16 * scaley, scalez, 1);
                            }
                        }
                        break;
                    case eGameState.HOLDING_PAGE:
                        set_draw_total_gems_pos = (int)eSprites.HOLDING_DIAMOND_SLOT;
                        DrawANumber(scores.best_scores[level_id], theSprites[(int)eSprites.HOLDING_SCORE_PLATE].PositionX + align_half_width, theSprites[(int)eSprites.HOLDING_SCORE_PLATE].MovePositionY + 11, 0.6f, 0);
                        break;
                    // Mode prices are drawn right-aligned at the middle of each 256-wide button
                    // (128 * scalex). While dragged, the price moves up to half its usual offset
                    // and is drawn at full size.
                    case eGameState.GAMEMODE_PAGE:
                        set_draw_total_gems_pos = (int)eSprites.GAMEMODE_DIAMOND_SLOT;
                        if (scores.best_scores[level_id] > 0)
                        {
                            DrawANumber(scores.best_scores[level_id], theSprites[(int)eSprites.GAMEMODE_SCORE_PLATE_1].PositionX + align_half_width, theSprites[(int)eSprites.GAMEMODE_SCORE_PLATE_1].MovePositionY + 11, 0.6f, 0);
                        }
                        for (int jj = (int)eSprites.GAMEMODE_SURVIVAL_BUTTON; jj <= (int)eSprites.GAMEMODE_HIERARCHY_BUTTON; jj++)
                        {
                            var j = jj - (int)eSprites.GAMEMODE_SURVIVAL_BUTTON;
                            if (purchased_levels[j] == 0)
                            {
                                var scalex = 1.0f;
                                var scaley = 1.0f;
                                var scalez = 0.5f;
                                if (jj == sliding_button)
                                {
                                    scaley = 0.5f;
                                    scalez = 1;
                                }
                                DrawANumber(cost_levels[j], theSprites[jj].PositionX + 128 * scalex, theSprites[jj].PositionY + 48 * scaley, scalez, 0);
                            }
                        }
                        break;
                }
                // Pages that set a diamond slot show the animated gem total centred near the
                // bottom of that slot.
                if (set_draw_total_gems_pos >= 0)
                {
                    DrawANumber(draw_total_gems, theSprites[set_draw_total_gems_pos].PositionX + 30, theSprites[set_draw_total_gems_pos].MovePositionY + 70, 0.6f, 1);
                }

            }

            theScores.Render();
            graphics.SwapBuffers();
            return true;
        }

        /// <summary>
        /// Draws a number digit by digit from the right, using the Z0 to Z9 glyphs 44 * scale_up
        /// apart. With align_it 0 the last digit sits at posX. With align_it 1 posX first moves
        /// right by half the width of the digits (up to six are counted), so the number is centred
        /// on posX. For 345 at scale 0.6 the spacing is 26.4, and the digits land at +39.6, +13.2
        /// and -13.2.
        /// </summary>
        public static void DrawANumber(int what, float posX, float posY, float scale_up, int align_it)
        {
            var gap_num = 44 * scale_up;
            if (align_it == 1)
            {
                int n = 1;
                if (what > 99999) { n = 6; }
                else if (what > 9999) { n = 5; }
                else if (what > 999) { n = 4; }
                else if (what > 99) { n = 3; }
                else if (what > 9) { n = 2; }
                posX += n * gap_num * 0.5f;
            }

            // A do-while, so 0 still draws one "0" digit.
            do
            {
                int a = what % 10;
                var num = theSprites[(int)eSprites.Z0 + a];
                Graphics2D.DrawSprite(num, posX, posY, 1, scale_up);
                what /= 10;
                posX -= gap_num;
            }
            while (what > 0);
        }

	}
}
