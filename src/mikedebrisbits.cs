/*
 * Runs short-lived debris and explosion effects from a fixed pool of 200 debrisitem objects held
 * in static arrays. Tuning data lives in mikedebrisbits as per-effect debrisdef and explosiondef
 * tables. debris.Trigger scatters several randomised pieces from one debrisdef, and
 * debris.Explosion places a single item from one explosiondef. Each frame, debris.RenderSolid
 * advances and draws every active item, then debris.RenderBlend draws the blend models.
 * RenderSolid must run first, because it alone updates age, position and the on_screen flag that
 * RenderBlend relies on.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.Model;

using Gxm = Sce.PlayStation.Core.Graphics;

namespace Rebel
{
	/// <summary>
	/// debris defs.
	/// </summary>

	public class explosiondef
	{
		/// <summary>
		/// Lifetime range is in the same units as SceneTitle.update_dT, since items subtract that
		/// from their age on each RenderSolid call.
		/// </summary>
		public float min_time_to_live;
		public float max_time_to_live;
		
		public ModelDefs	model_id_solid;
		public ModelDefs	model_id_blend;
		public float min_scale;
		public float max_scale;


		public explosiondef()
		{
		}
		/// <summary>
		/// Fills every field from the arguments; the min/max pairs are later fed to
		/// Defs.RANDOM_RANGE by debris.Explosion.
		/// </summary>
		public void Set(float zmin_time_to_live,float zmax_time_to_live,float zmin_scale, float zmax_scale, ModelDefs zmodel_id_solid,ModelDefs zmodel_id_blend)
		{
			min_time_to_live=zmin_time_to_live;
			max_time_to_live=zmax_time_to_live;
			
			min_scale=zmin_scale;
			max_scale=zmax_scale;
			
			model_id_solid=zmodel_id_solid;
			model_id_blend=zmodel_id_blend;
		}
		
		// copy one defn
		public void Set(ModelDefs zmodel_id_solid,ModelDefs zmodel_id_blend, explosiondef copy_def)
		{

			// Copies only the time and scale ranges from copy_def and takes the two models from
			// the arguments, so copy_def must already be filled.
			min_time_to_live=copy_def.min_time_to_live;	
			max_time_to_live=copy_def.max_time_to_live;	
			
			min_scale=copy_def.min_scale;	
			max_scale=copy_def.max_scale;	
			
			model_id_solid=zmodel_id_solid;
			model_id_blend=zmodel_id_blend;
		}
		
	}
	
	/// <summary>
	/// Tuning for a scatter of debris pieces; debris.Trigger draws each piece's values from these
	/// min/max ranges.
	/// </summary>
	public class debrisdef
	{
		/// <summary>
		/// Half-extents of the spawn box: X and Z offsets are drawn from minus to plus these
		/// values, Y only from 0 upward.
		/// </summary>
		public float launch_box_x;
		public float launch_box_y;
		public float launch_box_z;
		
		// Initial velocity up
		public float min_force_up;
		public float max_force_up;
		
		// gravity & inertia
		public float gravity;
		/// <summary>
		/// Range for horizontal launch speed; Trigger applies it in a random compass direction.
		/// </summary>
		public float min_force_out;
		public float max_force_out;
		
		// gravity & inertia
		public float inertia;
		
		/// <summary>
		/// Lifetime range. Because the piece's drawn scale is multiplied by its remaining age, a
		/// longer life also makes the piece larger at launch.
		/// </summary>
		public float min_time_to_live;
		public float max_time_to_live;

		public ModelDefs	model_id;
		
		// scale
		public float min_scale;
		public float max_scale;

		// rotation
		public float min_spin_speed;
		public float max_spin_speed;

		/// <summary>
		/// Count range passed to RANDOM_RANGE and cast to int in Trigger; a result of zero or less
		/// spawns nothing.
		/// </summary>
		public int min_count;
		public int max_count;

		public debrisdef()
		{
		}
		/// <summary>
		/// Assigns every field directly from the arguments, which follow the same order as the
		/// field declarations.
		/// </summary>
		public void Set(float zlaunch_box_x,float zlaunch_box_y,float zlaunch_box_z,float zmin_force_up,float zmax_force_up,float zgravity,float zmin_force_out,float zmax_force_out,float zinertia,float zmin_time_to_live,float zmax_time_to_live,
						ModelDefs zmodel_id,float zmin_scale, float zmax_scale, float zmin_spin_speed,float zmax_spin_speed, int zmin_count, int zmax_count)
		{

			launch_box_x=zlaunch_box_x;
			launch_box_y=zlaunch_box_y;
			launch_box_z=zlaunch_box_z;

			min_force_up=zmin_force_up;
			max_force_up=zmax_force_up;
			
			gravity=zgravity;

			min_force_out=zmin_force_out;
			max_force_out=zmax_force_out;

			inertia=zinertia;
			
			min_time_to_live=zmin_time_to_live;
			max_time_to_live=zmax_time_to_live;
			
			model_id=zmodel_id;
			
			min_scale=zmin_scale;	
			max_scale=zmax_scale;
			
			min_spin_speed=zmin_spin_speed;	
			max_spin_speed=zmax_spin_speed;
			
			min_count=zmin_count;
			max_count=zmax_count;
			
		}
		
		// copy one defn
		public void Set(ModelDefs zmodel_id,debrisdef copy_def)
		{
			// Copies every field except model_id, which comes from zmodel_id, so two variants can
			// share identical motion with different meshes.
			launch_box_x=copy_def.launch_box_x;
			launch_box_y=copy_def.launch_box_y;
			launch_box_z=copy_def.launch_box_z;

			min_force_up=copy_def.min_force_up;
			max_force_up=copy_def.max_force_up;
			
			gravity=copy_def.gravity;

			min_force_out=copy_def.min_force_out;
			max_force_out=copy_def.max_force_out;

			inertia=copy_def.inertia;
			
			min_time_to_live=copy_def.min_time_to_live;
			max_time_to_live=copy_def.max_time_to_live;
			
			min_scale=copy_def.min_scale;	
			max_scale=copy_def.max_scale;
			
			min_spin_speed=copy_def.min_spin_speed;	
			max_spin_speed=copy_def.max_spin_speed;
			
			min_count=copy_def.min_count;
			max_count=copy_def.max_count;
			
			model_id=zmodel_id;
		}
		
	}
	
	/// <summary>
	/// One pooled piece of debris or explosion; a slot is free to reuse whenever bIsActive is
	/// false.
	/// </summary>
	public class debrisitem
	{
		public Vector3 posn;
		public Vector3 velocity;
		public ModelDefs my_model_solid;
		public ModelDefs my_model_blend;
		
		public float my_scale;
		public float cur_scale;
		/// <summary>
		/// Remaining life, counted down by update_dT in RenderSolid; the item deactivates at zero
		/// or below.
		/// </summary>
		public float	age;
		
		public float	my_gravity;
		public float	my_inertia;
		/// <summary>
		/// Non-zero when the last frustum test in RenderSolid found the item visible; RenderBlend
		/// only reads it.
		/// </summary>
		public int on_screen;
		
		public Vector3 angle;
		public Vector3 spin_angle;
		
		/// <summary>
		/// 1 for items made by the explosion Spawn overload, 0 for moving debris; this picks the
		/// update and draw path.
		/// </summary>
		public int is_explosion;
		public bool bIsActive;
		

		public debrisitem()
		{
			Clear();
		}
		
		/// <summary>
		/// Resets every field, including bIsActive; both Spawn overloads call it first, so no state
		/// survives from a slot's previous use.
		/// </summary>
		public void Clear()
		{
			bIsActive=false;
			
			posn=Vector3.Zero;
			velocity=Vector3.Zero;
			age=0;
			my_gravity=0;
			my_inertia=0;
			my_model_solid=ModelDefs.BLANK;
			my_model_blend=ModelDefs.BLANK;
			my_scale=1;
			cur_scale=1;
			on_screen=0;

	
			
			angle=Vector3.Zero;
			spin_angle=Vector3.Zero;
			is_explosion=0;
		}
		
		public void Spawn(Vector3 start_posn,Vector3 launch_dirn,float time_to_live,float gravity,float inertia,ModelDefs model_id_solid,float scale,float spin_speed)
		{			
			Clear();
			
			bIsActive=true;
			posn=start_posn;
			velocity=launch_dirn;
			age=time_to_live;
			my_gravity=gravity;
			my_inertia=inertia;
			my_model_solid=model_id_solid;
			my_scale=scale;
			cur_scale=scale;
			
			// Each spin axis is random within plus or minus spin_speed, times 100; for example,
			// spin_speed 15 gives up to ±1500 per unit of time.
			spin_angle.X=Defs.RANDOM_RANGE(-spin_speed,spin_speed)*100;
			spin_angle.Y=Defs.RANDOM_RANGE(-spin_speed,spin_speed)*100;
			spin_angle.Z=Defs.RANDOM_RANGE(-spin_speed,spin_speed)*100;
		}
		
		/// <summary>
		/// Explosion items keep zero velocity and angle and never move; my_inertia starts at 0 from
		/// Clear and is later used as the fade value passed to DrawModel.
		/// </summary>
		public void Spawn(Vector3 start_posn,float time_to_live,ModelDefs model_id_solid,ModelDefs model_id_blend,float scale)
		{
			Clear();
			
			bIsActive=true;
			posn=start_posn;
			age=time_to_live;
			my_model_solid=model_id_solid;
			my_model_blend=model_id_blend;
			my_scale=scale;
			cur_scale=scale;
			
			is_explosion=1;
		}
		
		/// <summary>
		/// Both updates and draws the item, so it must be called once per frame before RenderBlend.
		/// </summary>
		public void RenderSolid ()
		{
			float frame_time=SceneTitle.update_dT;
	
			age-=frame_time;
			if (age<=0)
			{
				bIsActive=false;
				return;
			}
			
			if (is_explosion==0)
			{
				
				// Scale shrinks in line with remaining age. With my_scale 0.3 the piece starts at
				// 0.75 when age is 2.5, and dies once age falls below about 0.33, when cur_scale
				// drops under 0.1.
				cur_scale=my_scale*age;
				if (cur_scale<0.1f)
				{
					bIsActive=false;
					return;
				}
				
				// gravity
				velocity.X*=my_inertia;
				// Inertia damps horizontal speed and gravity is added to vertical speed once per
				// call, not scaled by frame time, so the rate of slowing and falling depends on
				// how many frames run.
				velocity.Z*=my_inertia;
				velocity.Y+=my_gravity;
				
				// move
				posn+=velocity*frame_time;
				// A bounce: when the piece is below zero and still falling, vertical speed is
				// reversed and keeps 90% of its size. Position is not clamped, so the piece can
				// sit briefly under zero.
				if ((posn.Y<0)&&(velocity.Y<0)) velocity.Y*=-0.9f;
				
				angle+=spin_angle*frame_time;
				// Spin decays by 2% per call, so tumbling slows toward a stop.
				spin_angle*=0.98f;
		
				// clip
				on_screen=GameData.TestSphereInFrustrum(posn,0.5f);
			}
			// explosion - just need to see if its visible
			else
			{
				// Explosions are tested with a larger sphere, radius 1.5 against 0.5 for debris,
				// so they are drawn while partly outside the view.
				on_screen=GameData.TestSphereInFrustrum(posn,1.5f);
			}
			
			if (on_screen!=0)
			if (my_model_solid!=ModelDefs.BLANK)
			{
				if (is_explosion==0 )	GameData.DrawModel(posn,angle,cur_scale,(int)my_model_solid);
										// Is explosion - single gamedraw call each for solid & blend
				else 					{
											// DrawModel updates my_inertia through the ref
											// argument; if the value did not rise during this
											// call, the item is deactivated.
											float last_v=my_inertia;
											GameData.DrawModel(posn,angle.Y,cur_scale,(int)my_model_solid,256,ref my_inertia);
											// if its faded out - kill it!
											if ((my_inertia<last_v)||(my_inertia==last_v)) bIsActive=false;
					
										}
			}
		}

		/// <summary>
		/// Draws only; it relies on on_screen and cur_scale set earlier in the same frame by
		/// RenderSolid.
		/// </summary>
		public void RenderBlend ()
		{
			
			if (on_screen!=0)
			if (my_model_blend!=ModelDefs.BLANK)
			{
				if (is_explosion==0 )	GameData.DrawModel(posn,angle,cur_scale,(int)my_model_blend);
										// Is explosion - single gamedraw call each for solid & blend
				else 					{
											float last_v=my_inertia;
											GameData.DrawModel(posn,angle.Y,cur_scale,(int)my_model_blend,256,ref my_inertia);
											// if its faded out - kill it!
											if ((my_inertia<last_v)||(my_inertia==last_v)) bIsActive=false;
					
										}
			}
			
		}

	}
	
	/// <summary>
	/// Owns the static item pool and the spawn cursor shared by every instance and by the static
	/// Trigger and Explosion methods.
	/// </summary>
	public class debris
	{
		private const int MAX_DEBRISITEMS  = 200;
		
		/// <summary>
		/// Slot where the next free-slot search begins; it always points just past the last slot
		/// filled, so searches rotate through the pool.
		/// </summary>
		static int next_spawn=0;
		static debrisitem[] thedebrisitems=new debrisitem[MAX_DEBRISITEMS];
		
		/// <summary>
		/// Init must run before InitDebrisDefs, because that method calls Set on def objects that
		/// Init allocates.
		/// </summary>
		public debris()
		{
			Init();
			mikedebrisbits.InitDebrisDefs();

		}
		
		public void Init()
		{
			for (int p=0;p<MAX_DEBRISITEMS;p++) thedebrisitems[p]=new debrisitem();
			
			for (int p=0;p<mikedebrisbits.MAX_DEBRIS_DEFS;p++)
			{
				// All 50 entries of both def tables get objects here, including ones
				// InitDebrisDefs never sets, which keep default field values.
				mikedebrisbits.the_debris_defs[p]=new debrisdef();
				mikedebrisbits.the_explosion_defs[p]=new explosiondef();
			}
			
			Clear();
		}
		
		/// <summary>
		/// Only deactivates items and rewinds the cursor; item fields are left as they are until
		/// the next Spawn clears them.
		/// </summary>
		public void Clear()
		{
			next_spawn=0;
		
			for(int p=0;p<MAX_DEBRISITEMS;p++)
			{
				
				thedebrisitems[p].bIsActive=false;
			
			};			

		}	
		
		
		public void RenderSolid ()
		{
			for(int p=0;p<MAX_DEBRISITEMS;p++)
			{
				debrisitem thedebrisitem = thedebrisitems[p];
				if (thedebrisitem.bIsActive) {
					thedebrisitem.RenderSolid();
				};
			};
		}	
		
		public void RenderBlend ()
		{			
			for(int p=0;p<MAX_DEBRISITEMS;p++)
			{
				debrisitem thedebrisitem = thedebrisitems[p];
				if (thedebrisitem.bIsActive) {
					thedebrisitem.RenderBlend();
				};
			};
		}	


		/// <summary>
		/// Takes the first inactive slot found from next_spawn onward, wrapping around the pool.
		/// When all 200 slots are active the call does nothing.
		/// </summary>
		public static void Spawn(Vector3 start_posn,Vector3 launch_dirn,float time_to_live,float gravity,float inertia,ModelDefs model_id,float scale,float spin_speed)
		{
			int got_it=-1;
			
			for (int p=0;p<MAX_DEBRISITEMS;p++)
			{
				// Wraps the search index. For example, next_spawn 150 and p 60 gives 210, which
				// becomes slot 10.
				int fitnum=p+next_spawn;
				while (fitnum>=MAX_DEBRISITEMS) fitnum-=MAX_DEBRISITEMS;

				debrisitem thedebrisitem = thedebrisitems[fitnum];
				if (!thedebrisitem.bIsActive)
				{
					// Stores slot plus one so that next_spawn moves past the slot just filled;
					// slot 199 gives 200, which wraps to 0.
					got_it=fitnum+1;
					thedebrisitem.Spawn(start_posn,launch_dirn,time_to_live,gravity,inertia,model_id,scale,spin_speed);
					break;
				}
			}
			
			if (got_it>=0)
			{
				while (got_it>=MAX_DEBRISITEMS) got_it-=MAX_DEBRISITEMS;
				next_spawn=got_it;
			}
		}
		
		/// <summary>
		/// Spawns several pieces from one debrisdef, drawing each piece's values independently, so
		/// pieces from one call differ in spread, speed, life, scale and spin.
		/// </summary>
		public static void Trigger(Vector3 start_posn,DebrisDefs particle_id)
		{
			debrisdef check_def=mikedebrisbits.the_debris_defs[(int)particle_id];
			if (check_def==null) return;
			
			// The int cast drops the fraction of the random value, so the count is a whole number
			// derived from the min_count..max_count range.
			int num_debris=(int)Defs.RANDOM_RANGE(check_def.min_count,check_def.max_count);
			
			if (num_debris<=0) return;
			
			// work out what it launches, and how high!

			for (int p=0;p<num_debris;p++)
			{

				// Position
				Vector3 p_start=start_posn;
				
				// Add random start_posn add
				p_start.X+=Defs.RANDOM_RANGE(-check_def.launch_box_x,check_def.launch_box_x);
				// Vertical offset is only upward from start_posn, unlike X and Z, which spread
				// both ways.
				p_start.Y+=Defs.RANDOM_RANGE(0,check_def.launch_box_y);
				p_start.Z+=Defs.RANDOM_RANGE(-check_def.launch_box_z,check_def.launch_box_z);
				
				Vector3 p_velocity=Vector3.Zero;

				// velocity
				p_velocity.Y=Defs.RANDOM_RANGE(check_def.min_force_up,check_def.max_force_up);
										
				// Picks a random horizontal heading in degrees; for example, 90 gives X = p_length
				// and Z = 0, so the horizontal speed equals p_length whatever the heading.
				float p_angle=Defs.RANDOM_RANGE(-180,180);
				float p_length=Defs.RANDOM_RANGE(check_def.min_force_out,check_def.max_force_out);

				p_velocity.X=FMath.Sin(FMath.Radians(p_angle))*p_length;
				p_velocity.Z=FMath.Cos(FMath.Radians(p_angle))*p_length;
					
				float p_ttl=Defs.RANDOM_RANGE(check_def.min_time_to_live,check_def.max_time_to_live);	
				float p_scale=Defs.RANDOM_RANGE(check_def.min_scale,check_def.max_scale);
				float p_spin=Defs.RANDOM_RANGE(check_def.min_spin_speed,check_def.max_spin_speed);
				
				Spawn(p_start,p_velocity,p_ttl,check_def.gravity,check_def.inertia,check_def.model_id,p_scale,p_spin);
				

			}
		}

		/// <summary>
		/// Places a single explosion item using the same rotating free-slot search as Spawn; its
		/// lifetime and scale are drawn once per call.
		/// </summary>
		public static void Explosion(Vector3 start_posn,ExplosionDefs explosion_id)
		{
			explosiondef check_def=mikedebrisbits.the_explosion_defs[(int)explosion_id];
			if (check_def==null) return;

			float p_ttl=Defs.RANDOM_RANGE(check_def.min_time_to_live,check_def.max_time_to_live);	
			float p_scale=Defs.RANDOM_RANGE(check_def.min_scale,check_def.max_scale);

			int got_it=-1;
				
			for (int p=0;p<MAX_DEBRISITEMS;p++)
			{
				int fitnum=p+next_spawn;
				while (fitnum>=MAX_DEBRISITEMS) fitnum-=MAX_DEBRISITEMS;

				debrisitem thedebrisitem = thedebrisitems[fitnum];
				if (!thedebrisitem.bIsActive)
				{	
					got_it=fitnum+1;
					thedebrisitem.Spawn(start_posn,p_ttl,check_def.model_id_solid,check_def.model_id_blend,p_scale);
					break;
				}
			}
			
			if (got_it>=0)
			{
				while (got_it>=MAX_DEBRISITEMS) got_it-=MAX_DEBRISITEMS;
				next_spawn=got_it;
			}
		}
		
	}
	
	/// <summary>
	/// Static def tables indexed by the DebrisDefs and ExplosionDefs values cast to int, so every
	/// enum value used must be below MAX_DEBRIS_DEFS.
	/// </summary>
	public class mikedebrisbits
	{
		public const int MAX_DEBRIS_DEFS = 50;
		
		public static debrisdef[] the_debris_defs=new debrisdef[MAX_DEBRIS_DEFS];
		public static explosiondef[] the_explosion_defs=new explosiondef[MAX_DEBRIS_DEFS];
		
		/// <summary>
		/// Fills the entries that are used. Copy-style Set calls read an entry set earlier in this
		/// method, so a base entry must stay above the lines that copy it.
		/// </summary>
		public static void InitDebrisDefs()
		{
			// bonus gem
			the_debris_defs[(int)DebrisDefs.BONUS_GEM_01].Set(0,0,0,12,22,-1.3f,5,6,0.98f,2.5f,3,ModelDefs.BONUS_GEM_01_DEBRIS,0.1f,0.3f,10,20,3,5);
			// A BLANK solid model means RenderSolid draws nothing for this explosion; only the
			// blend model is shown.
			the_explosion_defs[(int)ExplosionDefs.BONUS_GEM_01].Set(1.5f,1.5f,1,1,ModelDefs.BLANK,ModelDefs.BONUS_GEM_01_EXP);
			
			// player
			the_debris_defs[(int)DebrisDefs.PLAYER_01].Set(0,0,0,12,22,-1.3f,5,6,0.98f,2.5f,3,ModelDefs.DEBRIS_01,0.15f,0.3f,10,20,3,5);
			the_explosion_defs[(int)ExplosionDefs.PLAYER_01].Set(1,1,1,1,ModelDefs.EXPLOSION_01,ModelDefs.EXPLOSION_01_GLOW);
			the_debris_defs[(int)DebrisDefs.PLAYER_RUN_01].Set(0,0,0,6,9,-1.3f,2,3,0.98f,1.5f,2,ModelDefs.DEBRIS_01,0.1f,0.2f,10,20,1,1);
			
			// block
			the_debris_defs[(int)DebrisDefs.BLOCK_01].Set(0,0,0,12,22,-1.3f,5,6,0.98f,2.5f,3,ModelDefs.DEBRIS_01,0.15f,0.3f,10,20,3,5);
			the_explosion_defs[(int)ExplosionDefs.BLOCK_01].Set(1,1,1,1,ModelDefs.EXPLOSION_01,ModelDefs.EXPLOSION_01_GLOW);
			
			// turrets
			the_debris_defs[(int)DebrisDefs.TURRET_01].Set(0.2f,0.1f,0.2f,12,22,-1.3f,12,22,0.98f,2.5f,3,ModelDefs.DEBRIS_01,0.15f,0.3f,10,20,10,14);
			// Same motion and counts as TURRET_01 but with the DEBRIS_02 model.
			the_debris_defs[(int)DebrisDefs.TURRET_02].Set(ModelDefs.DEBRIS_02,the_debris_defs[(int)DebrisDefs.TURRET_01]);
			the_explosion_defs[(int)ExplosionDefs.TURRET_01].Set(1,1,2,2,ModelDefs.EXPLOSION_01,ModelDefs.EXPLOSION_01_GLOW);
			// Reuses TURRET_01's times and scale of 2 with the _02 explosion models.
			the_explosion_defs[(int)ExplosionDefs.TURRET_02].Set(ModelDefs.EXPLOSION_02,ModelDefs.EXPLOSION_02_GLOW,the_explosion_defs[(int)ExplosionDefs.TURRET_01]);
			
			// toxic
			the_debris_defs[(int)DebrisDefs.PUDDLE_01_TOXIC].Set(0.6f,0,0.6f,7,9,-1.3f,5,6,0.98f,1,1.5f,ModelDefs.TOXIC_DEBRIS_01,0.2f,0.3f,10,20,1,1);
			the_debris_defs[(int)DebrisDefs.BOMB_01_TOXIC].Set(0,0,0,5,6,-1.3f,5,6,0.98f,2.5f,3,ModelDefs.TOXIC_DEBRIS_01,0.15f,0.2f,10,20,3,5);
			the_explosion_defs[(int)ExplosionDefs.BOMB_01_TOXIC].Set(1,1,1.5f,1.5f,ModelDefs.TOXIC_EXPLOSION_01,ModelDefs.TOXIC_EXPLOSION_01_GLOW);
			
			// missiles
			the_debris_defs[(int)DebrisDefs.MISSILE_01].Set(0,0,0,5,6,-1.3f,5,6,0.98f,2.5f,3,ModelDefs.DEBRIS_01,0.1f,0.2f,10,20,3,5);
			the_debris_defs[(int)DebrisDefs.MISSILE_02].Set(ModelDefs.DEBRIS_02,the_debris_defs[(int)DebrisDefs.MISSILE_01]);
			the_explosion_defs[(int)ExplosionDefs.MISSILE_01].Set(1,1,0.3f,0.3f,ModelDefs.EXPLOSION_01,ModelDefs.EXPLOSION_01_GLOW);
			the_explosion_defs[(int)ExplosionDefs.MISSILE_02].Set(ModelDefs.EXPLOSION_02,ModelDefs.EXPLOSION_02_GLOW,the_explosion_defs[(int)ExplosionDefs.MISSILE_01]);
			
			// crates
			the_debris_defs[(int)DebrisDefs.CRATE_01].Set(0.2f,0.1f,0.2f,12,22,-1.3f,12,22,0.98f,2.5f,3,ModelDefs.DEBRIS_01,0.1f,0.3f,10,20,10,14);
			the_debris_defs[(int)DebrisDefs.CRATE_02].Set(ModelDefs.DEBRIS_02,the_debris_defs[(int)DebrisDefs.CRATE_01]);
			
			// prison
			the_debris_defs[(int)DebrisDefs.PRISON_01].Set(0.2f,0.1f,0.2f,12,22,-1.3f,12,22,0.98f,2,2.5f,ModelDefs.PRISON_01_DEBRIS,0.15f,0.3f,10,20,10,14);
			the_debris_defs[(int)DebrisDefs.PRISON_WALL_01].Set(0.1f,0.1f,0.1f,12,22,-1.3f,12,22,0.98f,2,2.5f,ModelDefs.PRISON_01_DEBRIS,0.1f,0.3f,10,20,3,5);
			
			// flag
			the_debris_defs[(int)DebrisDefs.FLAG_01].Set(0.6f,0,0.6f,9,11,-1.3f,7,8,0.98f,1,1.5f,ModelDefs.BONUS_GEM_01_DEBRIS,0.4f,0.5f,10,20,1,1);
			
			// bonus stash
			the_debris_defs[(int)DebrisDefs.BONUS_STASH_01].Set(0,0,0,16,22,-1.3f,12,15,0.98f,2,2.5f,ModelDefs.BONUS_GEM_01_DEBRIS,0.3f,0.6f,10,20,3,5);
		}
	}
}
