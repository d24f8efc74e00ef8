/*
 * Declares an enumeration of sound effect identifiers, grouped by event; members take consecutive
 * integer values from zero in declaration order, so BLANK is zero and is the type's default value.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;

namespace Rebel
{
    public enum eSfx
    {
        BLANK,

        BUY_POWERUP,
        FAIL_BUY_POWERUP,
        SLOT_POWERUP,
        GEM_TO_STASH,

        GAME_START,
        GAME_OVER,

        PLAYER_RUN_1,
        PLAYER_RUN_2,

        HELI_LOOP,
        PLANE_LOOP,
        AMBI_LOOP,

        ARMOUR_LOST,

        POWERUP_RECHARGED,
        POWERUP_STARTED,
        POWERUP_STARTED_GEM,
        POWERUP_STARTED_SLOWDOWN,

        PLANE_TARGET_WARNING,

        MENU_SELECT,
        MENU_GOBACK,

        GEM_PICKUP,
        FLAG_ACTIVATED,

        TURRET_FIRE,  
        TURRET_FIRE_A,  
        TURRET_FIRE_B,  

        TANK_FIRE,
        TANK_FIRE_A,
        TANK_FIRE_B,

        HELI_FIRE,
        PLANE_FIRE,

        CRATE_BOUNCE,
        CRATE_BYEBYE,
        BOMB_EXPLODE,
        PRISON_BYEBYE,
        BLOCK_BYEBYE,
        JEEP_BYEBYE,
        TURRET_BYEBYE,
        TANK_BYEBYE,
        HELI_BYEBYE,
        PLANE_BYEBYE,

        /// <summary>
        /// Because it is last, its value equals the number of members before it, so new members
        /// must go above it to keep that true.
        /// </summary>
        SND_MAX
    };
}
