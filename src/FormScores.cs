/*
 * Manages a fixed pool of 100 floating score popups. AddScore claims the first inactive slot,
 * giving it a world position, a value and a lifetime. Each frame, scores.Render ticks every active
 * item: the item counts down by SceneTitle.update_dT, rises, is projected through
 * GameData.matWorldToScreen, and is drawn. The constructor sets the static projection scale and
 * offsets, then fills the pool through Init, so calling AddScore before construction hits null
 * slots.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Rebel {
	public class scoreitem 
	{
		public Vector3 posn;
		public int score;
		public int which;
		public float timer;
		public float offset;
		public bool bIsActive;

		public scoreitem ()
		{
			bIsActive = false;
		}
		public void Render()
		{	
			timer -= SceneTitle.update_dT;
			if (timer <= 0) {
				// An expired item frees its slot here so AddScore can reuse it, and it is not
				// drawn on its final tick.
				bIsActive = false;
				return;
			}
			offset += SceneTitle.update_dT;
			// Y is overwritten, not added to. After 0.5 s it is 0.25 * 15 = 3.75, so the number
			// rises ever faster.
			posn.Y = offset * offset * 15f;
			
			Vector3 st = GameData.matWorldToScreen.TransformPoint (posn);
            st.X = st.X / st.Z;
            st.Y = st.Y / st.Z;
            // After the perspective divide, -1..1 is mapped to pixels. Because scale_y is
            // negative, y = 1 lands at 0 and y = -1 lands at the full height.
            st.X = (st.X + 1.0f) * scores.scale_x + scores.offset_x;
            st.Y = (st.Y + 1.0f) * scores.scale_y + scores.offset_y;
   			SceneTitle.DrawANumber (score, st.X, st.Y, 0.4f, 0);
		}
	}

	public class scores
	{
		const int MAX_SCORES = 100;
		public const int MAX_ITEMS = (int)TankDefs.MAX;
		public const int BEST_SCORES = 6;

		private static scoreitem[] thescores = new scoreitem[MAX_SCORES];
		public static int[] last_play_item_counts = new int[MAX_ITEMS];

		public static int the_score = 0;
		public static int gem_counter = 0;
		public static int[] best_scores = new int [BEST_SCORES];
		
		public static float scale_x = 1.0f;
		public static float offset_x = 1.0f;
		public static float offset_y = 1.0f;
		public static float scale_y = 1.0f;

		public scores ()
		{
			scale_x = SceneTitle.graphics.Screen.Width * 0.5f * Graphics2D.input_x_scale; 
			offset_x = Graphics2D.input_x_offset * 0.7f;
            offset_y = Graphics2D.input_y_height;
            scale_y = offset_y * -0.5f; 
	
			Init ();
		}
		public void Init ()
		{
			for (int i = 0; i < MAX_SCORES; i++) {
				thescores[i] = new scoreitem ();
			}
		}
		public void Render()
		{
            for (int i = 0; i < MAX_SCORES; i++)
            {
				scoreitem st = thescores[i];
                if (st.bIsActive)
                {
					st.Render();
				}
			}
		}
		public void Clear ()
		{
			for (int i = 0; i < MAX_SCORES; i++) {
				thescores[i].bIsActive = false;
			}
		}
		public void StartLevel ()
		{
			the_score = 0;
			gem_counter = 1;
			for (int i = 0; i < MAX_ITEMS; i++) {
				last_play_item_counts [i] = 0;
			}
		}

		public static void AddScore (Vector3 new_posn, int new_score, int new_which, float time_to_live, int item_count)
		{
			if (item_count > 0) {
				// item_count is used as an array index, so it must stay below MAX_ITEMS. It is
				// tallied even when the pool is full.
				last_play_item_counts [item_count]++;
			}
			// The first free slot is used. When all 100 slots are active, the popup is dropped.
			for (int i = 0; i < MAX_SCORES; i++)
            {
                if (!(thescores[i].bIsActive))
                {
				scoreitem st = thescores[i];
						st.bIsActive = true;
						st.posn = new_posn;
						st.score = new_score;
						st.which = new_which;

						st.timer = time_to_live;
						st.offset = 0f;
						return;
				}
			}
		}
	}
}
