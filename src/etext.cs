/*
 * Declares an enumeration of text identifiers for tutorial help, menus, in-game and end-of-game
 * score displays, and purchase screens, with comments marking each group; values count up from
 * zero in declaration order.
 */
namespace Rebel
{
    public enum etext
    {
        //  Tutorial
        HELP_1_TEXT,
        HELP_2_TEXT,

        SURVIVAL_HELP,
        BLUE_VS_RED_HELP,
        TWO_TURRETS_HELP,

        //  ==== MENUS ====

        //  MENU:HOME
        PLAY,
        HELP,

        //  MENU:OPTIONS
        SFX_OPTIONS,
        CONTROL_OPTIONS,
        
        SFX,
        BGM,


        INPUT_TILT,
        INPUT_TILT_SCALE,
        INPUT_TILT_CENTRE,
        INPUT_ZONE,
        INPUT_SCALE,

        //  MENU:GAMEOVER
        GAMEOVER_TITLE,

        //  MENU:PAUSE
        PAUSE_TITLE,
        RESUME,
        RESTART,
        PAUSE_QUIT,

        //  ==== HUD ====

        //  Ingame Hud
        SCORE,
        TIME_1,
        TIME_2,
        
        //  Endgame Hud
        TIME_BONUS,
        SCORE_BONUS,
        COLLECTED,
        TOTAL_BONUS,
        DIAMONDS,
        BEST_SCORE,

        //  POWERUP SCREEN
        POWERUP_TITLE,

        POWERUP_ARMOUR,
        POWERUP_SPEED,
        POWERUP_GEM,
        POWERUP_SLOWDOWN,
        POWERUP_DECOY,

        POWERUP_PURCHASE,
        POWERUP_USE_IN_SLOT,
        POWERUP_USE_IN_GAME,
        POWERUP_CHANGE,

        //  JUMPSUIT SCREEN

        JUMPSUIT_CHANGE,
        JUMPSUIT_PURCHASE,
        JUMPSUIT_USE_IN_SLOT,

        JUMPSUIT_TITLE,

        //  LEVEL SCREEN

        LEVEL_CHANGE,
        LEVEL_PURCHASE,

        /// <summary>
        /// No count member follows, so LEVEL_TITLE holds the highest value, and inserting an entry
        /// anywhere but the end renumbers every later member.
        /// </summary>
        LEVEL_TITLE
    }
}
