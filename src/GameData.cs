/*
 * Holds the game's shared rendering state in static fields and draws every 3D model through it.
 * The constructor creates the shader program and the texture container. Init then loads each model
 * into a slot indexed by ModelDefs, together with the costume textures, and Dispose releases them.
 * Each frame SetParams moves the camera after the player, rebuilds the view and world-to-screen
 * matrices, derives four clip planes, clears the screen and loads the shader matrices; DrawModel
 * and TestSphereInFrustrum then rely on that state. The leveldata struct holds one spawn entry,
 * either for a mission wave or for a timed mode.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

using Sce.PlayStation.HighLevel.Model;

namespace Rebel
{
	/// <summary>
	/// Every field is static, so all instances and static methods read and write the same matrices,
	/// models, textures and camera values.
	/// </summary>
	public class GameData
	{
		public static Matrix4 matProjection;			// projection matrix
		public static Matrix4 matView;					// view matrix
		public static Matrix4 matWorld;					// world matrix
		/// <summary>
		/// Product of matProjection and matView, rebuilt in SetParams; the four clip planes are
		/// read from it.
		/// </summary>
		public static Matrix4 matWorldToScreen;			// world to screen space matrix
		public static Vector3 cameraPosition;
		public static Vector3 cameraRotation;
		/// <summary>
		/// Left, right, top and bottom planes in that order, each as an X,Y,Z normal plus a W
		/// offset. SetParams fills them and TestSphereInFrustrum reads them; there are no near or
		/// far planes.
		/// </summary>
		public static Vector4[] clipPlanes = new Vector4[4];

		/// <summary>
		/// Indexed by casting a ModelDefs value to int; slots that Init does not fill stay null,
		/// and every setup and draw method skips null slots.
		/// </summary>
		private static BasicModel[] models = new BasicModel[(int)ModelDefs.MAX]; //array of all models

		/// <summary>
		/// Slot 0 is the base costume found in the model texture container, slots 1 to 5 are loaded
		/// as separate textures, and slots 6 and 7 are not assigned here.
		/// </summary>
		public static Texture[] costumes = new Texture[8]; //costume textures

		/// <summary>
		/// Shader used for every model draw; parameters is its parameter block, so a texture offset
		/// or matrix set there applies to all models drawn afterwards.
		/// </summary>
		private static BasicProgram program;
		private static BasicParameters parameters;
		private static BasicTextureContainer texturesContainer;

		public static pathcontain thePathcontain=null;

		/// <summary>
		/// Resets the shared static state, so constructing another GameData replaces the program
		/// and the container. It must run before Init, which loads everything into
		/// texturesContainer.
		/// </summary>
		public GameData()
		{
			texturesContainer = new BasicTextureContainer();
			for (int i=0;i<(int)ModelDefs.MAX;i++)
			{
				models[i]=null;
			}
			program = new BasicProgram("/Application/shaders/Basic.cgx");
			parameters = program.Parameters;

			cameraPosition = Vector3.Zero;
			// Camera pitched 45 degrees about X; SetParams never changes this rotation, only the
			// position.
			cameraRotation = new Vector3(FMath.Radians(45), 0, 0);
			cameraShake= Vector3.Zero;

			// The zoom starts at 50, but camera_zoomer at 1 makes the first SetParams compute 150
			// and ease down from there.
			camera_zoom=50.0f;
			camera_zoomer=1.0f;
			camera_shake=0.0f;


		}

		~GameData()
		{
		}

		public void Init() //init all models
		{
			// Every model is loaded into the same texturesContainer, which is later searched for
			// costume 0.
			models[(int)ModelDefs.ISLAND_01] = new BasicModel("/Application/data/island_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.SEA_WAVES_01] = new BasicModel("/Application/data/island_01_sea.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ISLAND_02] = new BasicModel("/Application/data/island_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ISLAND_03] = new BasicModel("/Application/data/island_03.mdx", 0, texturesContainer);
			models[(int)ModelDefs.SEA_WAVES_03] = new BasicModel("/Application/data/island_03_sea.mdx", 0, texturesContainer);
			models[(int)ModelDefs.LOGO_01] = new BasicModel("/Application/data/logo.mdx", 0, texturesContainer);
			models[(int)ModelDefs.LOGO_01_FLOOR] = new BasicModel("/Application/data/frontend_floor.mdx", 0, texturesContainer);
			models[(int)ModelDefs.LOGO_01_SHADOW] = new BasicModel("/Application/data/logo_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TREE_01] = new BasicModel("/Application/data/tree_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TREE_01_SHADOW] = new BasicModel("/Application/data/tree_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TREE_02] = new BasicModel("/Application/data/tree_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TREE_03] = new BasicModel("/Application/data/tree_03.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TREE_04] = new BasicModel("/Application/data/tree_04.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ROCK_01] = new BasicModel("/Application/data/rock_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ROCK_01_SHADOW] = new BasicModel("/Application/data/rock_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ROCK_02] = new BasicModel("/Application/data/rock_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ROCK_02_SHADOW] = new BasicModel("/Application/data/rock_02_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ROCK_03] = new BasicModel("/Application/data/rock_03.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ROCK_03_SHADOW] = new BasicModel("/Application/data/rock_03_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ROCK_04] = new BasicModel("/Application/data/rock_04.mdx", 0, texturesContainer);
			models[(int)ModelDefs.ROCK_04_SHADOW] = new BasicModel("/Application/data/rock_04_shadow.mdx", 0, texturesContainer);

			models[(int)ModelDefs.DEBRIS_01] = new BasicModel("/Application/data/debris_cube_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.DEBRIS_02] = new BasicModel("/Application/data/debris_cube_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.EXPLOSION_01] = new BasicModel("/Application/data/exp_dome_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.EXPLOSION_01_GLOW] = new BasicModel("/Application/data/exp_glow_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.EXPLOSION_02] = new BasicModel("/Application/data/exp_dome_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.EXPLOSION_02_GLOW] = new BasicModel("/Application/data/exp_glow_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TOXIC_01] = new BasicModel("/Application/data/toxic_puddle.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TOXIC_DEBRIS_01] = new BasicModel("/Application/data/toxic_particle.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TOXIC_EXPLOSION_01] = new BasicModel("/Application/data/exp_dome_toxic.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TOXIC_EXPLOSION_01_GLOW] = new BasicModel("/Application/data/exp_glow_toxic.mdx", 0, texturesContainer);

			models[(int)ModelDefs.BULLET_01] = new BasicModel("/Application/data/bullet_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BULLET_01_SHADOW] = new BasicModel("/Application/data/bullet_shadow_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BULLET_02] = new BasicModel("/Application/data/bullet_02.mdx", 0, texturesContainer);

			models[(int)ModelDefs.BOMB_01] = new BasicModel("/Application/data/bomb_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BOMB_01_SHADOW] = new BasicModel("/Application/data/bomb_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BOMB_02] = new BasicModel("/Application/data/bomb_02.mdx", 0, texturesContainer);

			models[(int)ModelDefs.MISSILE_01_BODY] = new BasicModel("/Application/data/missile_01_body.mdx", 0, texturesContainer);
			models[(int)ModelDefs.MISSILE_01_FLAME] = new BasicModel("/Application/data/missile_01_flame.mdx", 0, texturesContainer);
			// Uses the same shadow mesh file as the helicopter shadow, loaded as a separate
			// BasicModel instance.
			models[(int)ModelDefs.MISSILE_01_SHADOW] = new BasicModel("/Application/data/heli_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.MISSILE_02_BODY] = new BasicModel("/Application/data/missile_02_body.mdx", 0, texturesContainer);
			models[(int)ModelDefs.MISSILE_02_FLAME] = new BasicModel("/Application/data/missile_02_flame.mdx", 0, texturesContainer);

			

			models[(int)ModelDefs.BONUS_GEM_01] = new BasicModel("/Application/data/gem_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BONUS_GEM_02] = new BasicModel("/Application/data/gem_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BONUS_GEM_03] = new BasicModel("/Application/data/gem_03.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BONUS_GEM_04] = new BasicModel("/Application/data/gem_04.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BONUS_GEM_05] = new BasicModel("/Application/data/gem_05.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BONUS_GEM_01_GLOW] = new BasicModel("/Application/data/gem_glow_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BONUS_GEM_01_DEBRIS] = new BasicModel("/Application/data/gem_debris.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BONUS_GEM_01_EXP] = new BasicModel("/Application/data/gem_pickup.mdx", 0, texturesContainer);

			models[(int)ModelDefs.PRISON_01] = new BasicModel("/Application/data/prison.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PRISON_01_SHADOW] = new BasicModel("/Application/data/prison_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PRISON_WALL_01] = new BasicModel("/Application/data/prison_wall.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PRISON_WALL_01_SHADOW] = new BasicModel("/Application/data/prison_wall_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PRISON_01_DEBRIS] = new BasicModel("/Application/data/prison_debris.mdx", 0, texturesContainer);

			models[(int)ModelDefs.CRATE_01] = new BasicModel("/Application/data/crate_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.CRATE_01_SHADOW] = new BasicModel("/Application/data/crate_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.CRATE_02] = new BasicModel("/Application/data/crate_02.mdx", 0, texturesContainer);

			models[(int)ModelDefs.FLAG_01] = new BasicModel("/Application/data/flag_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.FLAG_01_GLOW] = new BasicModel("/Application/data/flag_01_glow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.FLAG_01_SHADOW] = new BasicModel("/Application/data/flag_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.FLAG_02] = new BasicModel("/Application/data/flag_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.FLAG_02_GLOW] = new BasicModel("/Application/data/flag_02_glow.mdx", 0, texturesContainer);

			models[(int)ModelDefs.BLOCK_01] = new BasicModel("/Application/data/block_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BLOCK_01_SHADOW] = new BasicModel("/Application/data/block_01_shadow.mdx", 0, texturesContainer);

			models[(int)ModelDefs.TANK_01_BASE] = new BasicModel("/Application/data/tank_01_base.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TANK_01_TURRET] = new BasicModel("/Application/data/tank_01_turret.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TANK_01_SHADOW] = new BasicModel("/Application/data/tank_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TANK_02_BASE] = new BasicModel("/Application/data/tank_02_base.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TANK_02_TURRET] = new BasicModel("/Application/data/tank_02_turret.mdx", 0, texturesContainer);

			models[(int)ModelDefs.TURRET_01_BASE] = new BasicModel("/Application/data/turret_01_base.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TURRET_01_TURRET] = new BasicModel("/Application/data/turret_01_turret.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TURRET_01_SHADOW] = new BasicModel("/Application/data/turret_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TURRET_02_BASE] = new BasicModel("/Application/data/turret_02_base.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TURRET_02_TURRET] = new BasicModel("/Application/data/turret_02_turret.mdx", 0, texturesContainer);

			models[(int)ModelDefs.HELI_01_BODY] = new BasicModel("/Application/data/heli_01_body.mdx", 0, texturesContainer);
			models[(int)ModelDefs.HELI_01_BLADES] = new BasicModel("/Application/data/heli_01_blades.mdx", 0, texturesContainer);
			models[(int)ModelDefs.HELI_01_SHADOW] = new BasicModel("/Application/data/heli_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.HELI_02_BODY] = new BasicModel("/Application/data/heli_02_body.mdx", 0, texturesContainer);

			models[(int)ModelDefs.JEEP_01_BASE] = new BasicModel("/Application/data/jeep_01_body.mdx", 0, texturesContainer);
			models[(int)ModelDefs.JEEP_01_SHADOW] = new BasicModel("/Application/data/jeep_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.JEEP_02_BASE] = new BasicModel("/Application/data/jeep_02_body.mdx", 0, texturesContainer);
			
			models[(int)ModelDefs.PLANE_01_BASE] = new BasicModel("/Application/data/bomber_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PLANE_01_BLADES] = new BasicModel("/Application/data/bomber_01_exaust.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PLANE_01_TARGET] = new BasicModel("/Application/data/bomb_target_01.mdx", 0, texturesContainer);

			// Also loads the helicopter shadow mesh file, as another separate instance.
			models[(int)ModelDefs.PLANE_01_SHADOW] = new BasicModel("/Application/data/heli_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PLANE_02_BASE] = new BasicModel("/Application/data/bomber_02.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PLANE_02_BLADES] = new BasicModel("/Application/data/bomber_02_exaust.mdx", 0, texturesContainer);
			models[(int)ModelDefs.PLANE_02_TARGET] = new BasicModel("/Application/data/bomb_target_02.mdx", 0, texturesContainer);

			models[(int)ModelDefs.BUGGY_01_BASE] = new BasicModel("/Application/data/buggy_01.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BUGGY_01_SHADOW] = new BasicModel("/Application/data/buggy_01_shadow.mdx", 0, texturesContainer);
			models[(int)ModelDefs.BUGGY_02_BASE] = new BasicModel("/Application/data/buggy_02.mdx", 0, texturesContainer);

			models[(int)ModelDefs.FAT_TANK_01_BASE] = new BasicModel("/Application/data/fattank_01_base.mdx", 0, texturesContainer);
			models[(int)ModelDefs.FAT_TANK_01_TURRET] = new BasicModel("/Application/data/fattank_01_turret.mdx", 0, texturesContainer);
			models[(int)ModelDefs.FAT_TANK_02_BASE] = new BasicModel("/Application/data/fattank_02_base.mdx", 0, texturesContainer);
			models[(int)ModelDefs.FAT_TANK_02_TURRET] = new BasicModel("/Application/data/fattank_02_turret.mdx", 0, texturesContainer);

			models[(int)ModelDefs.TURRET_SHIELD] = new BasicModel("/Application/data/turret_shield.mdx", 0, texturesContainer);
			models[(int)ModelDefs.TURRET_SHIELD_SHADOW] = new BasicModel("/Application/data/turret_shield_shadow.mdx", 0, texturesContainer);

			models[(int)ModelDefs.PLAYER_01] = new BasicModel("/Application/data/rebel_01.mdx", 0, texturesContainer); //rebel
			models[(int)ModelDefs.PLAYER_01_SHADOW] = new BasicModel("/Application/data/rebel_01_shadow.mdx", 0, texturesContainer); //rebel shadow
			models[(int)ModelDefs.DECOY_01] = new BasicModel("/Application/data/rebel_decoy.mdx", 0, texturesContainer); //rebel decoy

			// Costume 0 is looked up by name in the container filled by the model loads rather
			// than loaded again, so it belongs to the container and Dispose frees only slots 1 to
			// 5.
			costumes[0]=texturesContainer.Find("C:\\Work\\rebelrebel\\data\\rebel_01_bake.png");

			costumes[1]=new Texture2D( "/Application/data/rebel_02_bake.png", false);
			costumes[2]=new Texture2D( "/Application/data/rebel_03_bake.png", false);
			costumes[3]=new Texture2D( "/Application/data/rebel_04_bake.png", false);
			costumes[4]=new Texture2D( "/Application/data/rebel_05_bake.png", false);
			costumes[5]=new Texture2D( "/Application/data/rebel_06_bake.png", false);

			// Repeat wrapping is set only on the five textures created here.
			for (int si=1;si<6;si++)
				{
				costumes[si].SetWrap(TextureWrapMode.Repeat);
				}



			mikeanimbits.InitAnimDefs();

			// Puts each loaded model on its first motion and zeroes the translation of bone 1, so
			// every loaded model needs at least two bones.
			for (int n=0;n<(int)ModelDefs.MAX;n++)
			{
				BasicModel m=models[n];
				if (m!=null)
				{
					if (m.Motions.Length>0)
					{
						m.SetCurrentMotion(0);
					}
					m.Bones[1].Translation=Vector3.Zero;
				}
			}

			thePathcontain=new pathcontain();
		}



		/// <summary>
		/// new_anims is read in groups of four floats: start frame, end frame, frame-rate
		/// multiplier, and a loop flag where 0 means play once and any other value repeats. Floats
		/// left over after the last whole group are ignored.
		/// </summary>
		public static void SetModelAnims(int id,float[] new_anims)
		{
			BasicModel bm=models[id];

			if (bm!=null)
			{
				if (bm.Motions.Length>0)
				{
					int n=new_anims.Length;
					if (n>0)
					{
						// With exactly one group, motion 0 is edited in place, and because
						// FrameRate is multiplied, a second call compounds the rate. A length of 1
						// to 3 gives n of 0, which takes the else branch and leaves Motions as an
						// empty array.
						n/=4;

						if (n==1)
						{
							bm.Motions[0].FrameStart=new_anims[0];
							// The end is pulled back by 0.01, so a clip given an end of 30 stops
							// just before a following clip that starts at frame 30.
							bm.Motions[0].FrameEnd=new_anims[1]-0.01f;
							bm.Motions[0].FrameRate*=new_anims[2];

							if (new_anims[3]==0.0f)
							{
								bm.Motions[0].FrameRepeat=Sce.PlayStation.HighLevel.Model.BasicMotionRepeatMode.None;
							}
							else
							{
								bm.Motions[0].FrameRepeat=Sce.PlayStation.HighLevel.Model.BasicMotionRepeatMode.Repeat;
							}

						}
						else
						{
							// Each new motion reuses the curves and weight of motion 0 and differs
							// only in range, rate and repeat. For {0,30,1,1, 30,45,2,0}, motion 0
							// loops frames 0 to 29.99 at the base rate, and motion 1 plays frames
							// 30 to 44.99 once at twice the base rate.
							BasicMotion[] newmotions=new BasicMotion[n];

							for (int q=0;q<n;q++)
							{
								newmotions[q]=new BasicMotion();
								newmotions[q].FrameRate=bm.Motions[0].FrameRate*new_anims[q*4+2];
								newmotions[q].FCurves=bm.Motions[0].FCurves;
								newmotions[q].Weight=bm.Motions[0].Weight;
								newmotions[q].FrameStart=new_anims[q*4];
								newmotions[q].FrameEnd=new_anims[q*4+1]-0.01f;
								if (new_anims[q*4+3]==0.0f)
								{
									newmotions[q].FrameRepeat=Sce.PlayStation.HighLevel.Model.BasicMotionRepeatMode.None;
								}
								else
								{
									newmotions[q].FrameRepeat=Sce.PlayStation.HighLevel.Model.BasicMotionRepeatMode.Repeat;
								}
							}

							bm.Motions=newmotions;
						}


					}
				}
			}
		}



		/// <summary>
		/// Shared by both water models and advanced on every water draw, so drawing two water
		/// models in one frame advances it twice.
		/// </summary>
		public static float water_scroll=0.0f;




		/// <summary>
		/// d is a squared distance, so the cutoff of 200 is a range of about 14.1 units from the
		/// player. The added shake falls off linearly in d: the full size at d=0, half at d=100 and
		/// nothing at d=200. The running total is clamped to 1.
		/// </summary>
		public static void CameraShake(float size,Vector3 check)
		{
			float d=check.DistanceSquared(SceneTitle.thePlayer.my_posn);
			if (d>200)
			{
				return;
			}

			camera_shake+=size*(1.0f-d*0.005f);
			if (camera_shake>1.0f)
			{
				camera_shake=1.0f;
			}
		}

		public static float camera_zoom=50.0f;
		/// <summary>
		/// Drops by 0.6 per unit of update_dT in SetParams, floored at 0, and drives the zoom
		/// cubically.
		/// </summary>
		public static float camera_zoomer=1.0f;
		/// <summary>
		/// Shake strength, capped at 1 by CameraShake and reduced by update_dT on each SetParams
		/// call.
		/// </summary>
		public static float camera_shake=0.0f;
		/// <summary>
		/// Random offset for the current frame, added to cameraPosition while shake remains.
		/// </summary>
		public static Vector3 cameraShake;

		/// <summary>
		/// Call once per frame before any model is drawn, since it sets the view, the clip planes
		/// and the shader matrices that DrawModel and TestSphereInFrustrum depend on. matProjection
		/// is not assigned in this class, so it must be set before this runs.
		/// </summary>
		public static void SetParams()
		{
			float i;
			GraphicsContext graphics=SceneTitle.graphics;

			camera_zoomer-=SceneTitle.update_dT*0.6f;
			if (camera_zoomer<0.0f)
			{
				camera_zoomer=0.0f;
			}

			// Cubic ease: zoomer 1 gives 150, and 0.5 gives 0.125*100+50=62.5. Once zoomer reaches
			// 0, about 1.67 units of update_dT after starting, the zoom settles at 50.
			camera_zoom=camera_zoomer*camera_zoomer*camera_zoomer*100.0f+50.0f;

			// cameraPosition is the translation applied to the world, so it holds the negated
			// camera offset. The camera follows the player at half of its X and Z movement, with a
			// fixed extra 7 on Z.
			cameraPosition.X = SceneTitle.thePlayer.my_posn.X*-0.5f;
			cameraPosition.Y = -camera_zoom;
			cameraPosition.Z = -camera_zoom-7.0f-SceneTitle.thePlayer.my_posn.Z*0.5f;

			if (camera_shake>0)
			{
				camera_shake-=SceneTitle.update_dT;

				// Each axis jitters by up to 0.7 times the remaining shake, so a shake of 1 moves
				// the camera up to ±0.7 and fades out after one unit of update_dT.
				i=camera_shake*0.7f;
				cameraShake.X=Defs.RANDOM_RANGE(-i,i);
				cameraShake.Y=Defs.RANDOM_RANGE(-i,i);
				cameraShake.Z=Defs.RANDOM_RANGE(-i,i);

				cameraPosition+=cameraShake;

			}



			Matrix4 matRotate = Matrix4.RotationXyz(cameraRotation);
			Matrix4 matTrans = Matrix4.Translation(cameraPosition);

			// Translation is on the right of the product, so the world is moved by cameraPosition
			// and then rotated by the fixed pitch.
			matView = matRotate * matTrans;
			matWorldToScreen = matProjection*matView;

			// Each plane is the M14..M44 set plus or minus the M11..M41 set (left, right) or the
			// M12..M42 set (top, bottom). The planes are not normalized, so a distance compared
			// with a radius is scaled by the length of each plane's normal.
			clipPlanes[0].X = matWorldToScreen.M14 + matWorldToScreen.M11;//left
			clipPlanes[0].Y = matWorldToScreen.M24 + matWorldToScreen.M21;
			clipPlanes[0].Z = matWorldToScreen.M34 + matWorldToScreen.M31;
			clipPlanes[0].W = matWorldToScreen.M44 + matWorldToScreen.M41;
			
			clipPlanes[1].X = matWorldToScreen.M14 - matWorldToScreen.M11;//right
			clipPlanes[1].Y = matWorldToScreen.M24 - matWorldToScreen.M21;
			clipPlanes[1].Z = matWorldToScreen.M34 - matWorldToScreen.M31;
			clipPlanes[1].W = matWorldToScreen.M44 - matWorldToScreen.M41;

			clipPlanes[2].X = matWorldToScreen.M14 - matWorldToScreen.M12;//top
			clipPlanes[2].Y = matWorldToScreen.M24 - matWorldToScreen.M22;
			clipPlanes[2].Z = matWorldToScreen.M34 - matWorldToScreen.M32;
			clipPlanes[2].W = matWorldToScreen.M44 - matWorldToScreen.M42;

			clipPlanes[3].X = matWorldToScreen.M14 + matWorldToScreen.M12;//bottom
			clipPlanes[3].Y = matWorldToScreen.M24 + matWorldToScreen.M22;
			clipPlanes[3].Z = matWorldToScreen.M34 + matWorldToScreen.M32;
			clipPlanes[3].W = matWorldToScreen.M44 + matWorldToScreen.M42;

			graphics.SetViewport(0, 0, graphics.Screen.Width, graphics.Screen.Height);

			// Islands 0 and 2 share the same clear colour, and any other id gets grey.
			switch (SceneTitle.cur_island_id)
			{
				case 2:
					graphics.SetClearColor(0.0f, 0.3f, 0.8f, 0.0f);
					break;
				case 1:
					graphics.SetClearColor(0.0f, 0.2f, 0.05f, 0.0f);
					break;
				case 0:
					graphics.SetClearColor(0.0f, 0.3f, 0.8f, 0.0f);
					break;
				default:
					graphics.SetClearColor(0.3f, 0.3f, 0.3f, 0.0f);
					break;
			}
			graphics.SetClearDepth(1.0f);
			// Depth testing is turned off, so later draws cover earlier ones and draw order
			// decides what is visible.
			graphics.Disable(EnableMode.DepthTest);
			graphics.SetDepthFunc(DepthFuncMode.Never,true); 


			graphics.Disable(EnableMode.Blend);
			graphics.Enable(EnableMode.CullFace);
			graphics.SetCullFace(CullFaceMode.Back, CullFaceDirection.Ccw);

			graphics.Clear();

			// The shader, texture reset and matrices are sent only when parameters exists; the
			// constructor sets it from the program.
			if (parameters!=null)
			{
				SceneTitle.graphics.SetShaderProgram(program);
				parameters.ResetTexture();
				parameters.SetProjectionMatrix(ref matProjection);
				parameters.SetViewMatrix(ref matView);
			}
			

		}

		/// <summary>
		/// A negative id takes the current costume, 0 clears the fudge textures, and any other id
		/// pairs the base costume with that slot. Ids 6 and 7 name slots this class never fills.
		/// </summary>
		public static void SetModelFudge(int which,int texture_id) //pass -1 to auto grab
		{
			BasicModel m=models[which];
			if (m!=null)
			{
				if (texture_id<0)
				{
					texture_id=SceneTitle.costume_id;
				}

				if (texture_id==0)
				{
					m.SetFudgeTextures(null,null);
				}
				else
				{
					m.SetFudgeTextures(costumes[0],costumes[texture_id]);
				}
			}
		}


		/// <summary>
		/// anim_frame is both input and output. Models are shared between instances, so the caller
		/// keeps each instance's frame; it is written into the motion before Animate and read back
		/// afterwards.
		/// </summary>
		public static void DrawModel(Vector3 posn, float angley, float scale, int which,int do_anim,ref float anim_frame)
		{
			BasicModel m=models[which];
			if (m!=null)
			{
				Quaternion rot=Quaternion.RotationY(FMath.Radians(angley));
				// Rotation is yaw only, converted from degrees, and the scale is uniform.
				Matrix4 matW = Matrix4.Transformation(posn,rot ,new Vector3(scale,scale,scale));

				m.SetWorldMatrix(ref matW);

				int motion_id=-1;

				// A do_anim of 256 or more selects motion do_anim-256, so 258 plays motion 2. An
				// index past the model's motions falls back to motion 0 and leaves anim_frame
				// unchanged. Values below 256 play motion 0 from whatever frame it already holds.
				if (do_anim>=256)
				{
					motion_id=do_anim-256;

					if (m.Motions.Length>0 && motion_id<m.Motions.Length)
					{
						if (do_anim>=256)
						{
							m.SetCurrentMotion(motion_id);
						}
						m.Motions[motion_id].Frame=anim_frame;
					}
					else
					{
						motion_id=-1;
						if (m.Motions.Length>0)
						{
							m.SetCurrentMotion(0);
						}
					}
				}
				else if (m.Motions.Length>0)
				{
					m.SetCurrentMotion(0);
				}
				

				// The model advances by SceneTitle.step_time on every draw, whichever branch was
				// taken.
				m.Animate(SceneTitle.step_time);

				if (motion_id>=0)
				{
					anim_frame=m.Motions[motion_id].Frame;
				}		

				if (which==(int)ModelDefs.SEA_WAVES_01 ||which==(int)ModelDefs.SEA_WAVES_03)//Is water
				{
					// The integer part masked to 0..15 gives 16 offset steps, and water_scroll
					// rises 0.5 per draw, so the offset moves one step every two draws. At 37.5,
					// 37&15=5 and x=0.3125.
					int temp=(int)water_scroll&15;
					float x=temp/16.0f;

					parameters.SetTexCoordOffset(0, x, 0.0f, 1.0f, 1.0f);
					water_scroll+=0.5f;
				}
				m.Update();
				m.Draw(SceneTitle.graphics, program);

				if (which==(int)ModelDefs.SEA_WAVES_01 ||which==(int)ModelDefs.SEA_WAVES_03)//Is water
				{
					// Resets the offset because parameters is shared; without this, every later
					// model would be drawn with scrolled texture coordinates.
					parameters.SetTexCoordOffset(0, 0.0f, 0.0f, 1.0f, 1.0f);
				}
			}
		}


		/// <summary>
		/// Angles are in degrees about X, Y and Z. No motion is chosen and Animate is not called,
		/// so an animated model is drawn in whatever pose it already holds.
		/// </summary>
		public static void DrawModel(Vector3 posn, Vector3 angle, float scale, int which)
		{
			BasicModel m=models[which];
			if (m!=null)
			{
				Quaternion rot=Quaternion.RotationXyz(FMath.Radians(angle.X),FMath.Radians(angle.Y),FMath.Radians(angle.Z));
				Matrix4 matW = Matrix4.Transformation(posn,rot ,new Vector3(scale,scale,scale));

				m.SetWorldMatrix(ref matW);
				m.Update();
				m.Draw(SceneTitle.graphics, program);
			}
		}

		/// <summary>
		/// Releases every loaded model, costumes 1 to 5, the program, and the container, which also
		/// holds costume 0. Model slots are nulled afterwards, so later draw calls skip them.
		/// </summary>
		public void Dispose()
		{

			for (int q=0;q<(int)ModelDefs.MAX;q++)
			{
				if (models[q]!=null)
				{
					models[q].Dispose();
					models[q]=null;
				}
			}

			for (int si=1;si<6;si++)
				{
				costumes[si].Dispose();
				}

			program.Dispose();
			texturesContainer.Dispose();

		}

		/// <summary>
		/// Returns 1 unless the sphere lies wholly outside one of the four planes, where a plane
		/// value below -Radius counts as outside. The top plane is tested at the given position,
		/// while the left, right and bottom planes use the centre moved 4 units down Z. VertPtr is
		/// a struct parameter, so that shift does not reach the caller.
		/// </summary>
		public static int TestSphereInFrustrum(Vector3 VertPtr, float Radius)
		{
        		if ( (VertPtr.X*clipPlanes[2].X + VertPtr.Y*clipPlanes[2].Y + VertPtr.Z*clipPlanes[2].Z + clipPlanes[2].W )<-Radius )
			{
				return 0;
			}

			VertPtr.Z=VertPtr.Z-4.0f;

        		if ( (VertPtr.X*clipPlanes[0].X + VertPtr.Y*clipPlanes[0].Y + VertPtr.Z*clipPlanes[0].Z + clipPlanes[0].W )<-Radius )
			{
		      	return 0;
			}

        		if ( (VertPtr.X*clipPlanes[1].X + VertPtr.Y*clipPlanes[1].Y + VertPtr.Z*clipPlanes[1].Z + clipPlanes[1].W )<-Radius )
			{
		      	return 0;
			}

        		if ( (VertPtr.X*clipPlanes[3].X + VertPtr.Y*clipPlanes[3].Y + VertPtr.Z*clipPlanes[3].Z + clipPlanes[3].W )<-Radius )
			{
		      	return 0;
			}

		     return 1;
		}


	}//GameData


	/// <summary>
	/// One spawn entry. The first constructor builds a mission wave entry, and the second builds a
	/// timed-mode entry marked with -1000 in wave_id and total_items_cap.
	/// </summary>
	public struct leveldata
	{
		public readonly int wave_id;
		public readonly int total_items_cap;
		public readonly float start_time;
		public readonly float end_time;
		public readonly TankDefs[] start_items;
		public readonly int start_quantity;
		public readonly float start_rate; //0=instant gang.
		public readonly int start_path; //-1=random
		public readonly int start_quadrant;
		public readonly float start_min_edge_percent;
		public readonly float start_max_edge_percent;

		//mission control pseudoconstructor
		public leveldata(int wave_id,int total_items_cap,int start_time,TankDefs[] start_items, int start_quantity,int start_path,int start_quadrant,float start_min_edge_percent, float start_max_edge_percent)
		{
			this.wave_id=wave_id;
			// Wave 0 always gets a cap of 100, whatever value was passed.
			if (wave_id==0)
			{
				total_items_cap=100;
			}

			this.total_items_cap=total_items_cap;
			this.start_time=start_time;
			// In this form end_time equals start_time and start_rate is 0.
			end_time=this.start_time;//not used in pseudoconstructor
			this.start_items=start_items;
			this.start_quantity=start_quantity;
			start_rate=0;//not used in pseudoconstructor
			this.start_path=start_path;
			this.start_quadrant=start_quadrant;
			this.start_min_edge_percent=start_min_edge_percent;
			this.start_max_edge_percent=start_max_edge_percent;
		}

		//time mode pseudoconstructor
		public leveldata(int start_time,int end_time,TankDefs[] start_items, int start_quantity,float start_rate,int start_path,int start_quadrant,float start_min_edge_percent, float start_max_edge_percent)
		{
			// A value of -1000 in both fields marks a timed-mode entry.
			wave_id=-1000;
			total_items_cap=-1000;
			this.start_time=start_time;
			this.end_time=end_time;
			this.start_items=start_items;
			this.start_quantity=start_quantity;
			this.start_rate=start_rate;
			this.start_path=start_path;
			this.start_quadrant=start_quadrant;
			this.start_min_edge_percent=start_min_edge_percent;
			this.start_max_edge_percent=start_max_edge_percent;
		}

	}



}//namespace
