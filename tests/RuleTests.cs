/*
 * Checks the game's rules on their own: collision detection and response on the x-z plane,
 * wrapping menu selection, the world matrix a model handler builds, and the particle ring and
 * projectile flight. Collision tests build RoundObject values directly and compare velocities
 * before and after CollisionHandler.HandleCollisionXZ, which takes both objects by ref. The
 * particle tests need game content, so they run inside GameRun.Play with no pads and read
 * ParticleSystem's private fields by reflection.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;

namespace AirPlay.Tests
{
    public class CollisionRuleTests
    {
        /// <summary>
        /// Arguments follow the RoundObject constructor: position, velocity, radius, weight, rigid
        /// flag.
        /// </summary>
        static RoundObject Round(float x, float y, float z, Vector3 velocity, float radius, float weight, bool rigid)
        {
            return new RoundObject(new Vector3(x, y, z), velocity, radius, weight, rigid);
        }

        /// <summary>
        /// Compares within 0.001 so that float rounding in the collision math does not fail a test.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void Objects_touch_when_closer_on_x_and_z_than_their_radii_whatever_their_heights()
        {
            RoundObject puck = Round(0, 0, 0, Vector3.Zero, 4, 100, false);
            // The x-z distance from (0,0) to (6,8) is 10. Radii 4 + 6.1 = 10.1 exceed it, so the
            // objects touch even though y differs by 50; with 4 + 5.9 = 9.9 they do not.
            Assert.True(CollisionHandler.CheckForCollisionXZ(puck, Round(6, 50, 8, Vector3.Zero, 6.1f, 10, true)));
            Assert.False(CollisionHandler.CheckForCollisionXZ(puck, Round(6, 0, 8, Vector3.Zero, 5.9f, 10, true)));
            // A goal post has no radius of its own.
            Assert.True(CollisionHandler.CheckForCollisionXZ(puck, Round(3, 0, -2, Vector3.Zero, 0, 0, true)));
            // The post at (3,-2) is sqrt(13) ≈ 3.61 from the puck, inside its radius 4; at (3,-3)
            // it is sqrt(18) ≈ 4.24, outside.
            Assert.False(CollisionHandler.CheckForCollisionXZ(puck, Round(3, 0, -3, Vector3.Zero, 0, 0, true)));
        }

        [Fact]
        public void A_moving_paddle_sends_a_resting_puck_away_along_the_line_between_them_and_keeps_its_velocity()
        {
            Vector3 paddleVelocity = new Vector3(10, 0, -60);
            // The paddle is rigid and the puck is not, so the paddle's velocity must come out
            // unchanged while the resting puck takes the push.
            RoundObject paddle = Round(0, 0, 0, paddleVelocity, 7, 10, true);
            RoundObject puck = Round(3, 0, -10, Vector3.Zero, 4, 100, false);
            CollisionHandler.HandleCollisionXZ(ref paddle, ref puck);

            // The contact normal runs from the paddle's centre to the puck's. A zero cross product
            // means the puck's new velocity is parallel to it.
            Vector3 line = Vector3.Normalize(new Vector3(3, 0, -10));
            Assert.Equal(paddleVelocity, paddle.Velocity);
            Assert.True(Vector3.Cross(line, puck.Velocity).Length() < 1e-3f, "the puck leaves along the line");
            // Along the line the paddle moves at (10*3 + -60*-10)/sqrt(109) ≈ 60.3, so the puck
            // must leave faster than that for the two to separate.
            Assert.True(Vector3.Dot(puck.Velocity, line) > Vector3.Dot(paddleVelocity, line),
                "the puck leaves faster than the paddle follows");
        }

        [Fact]
        public void A_puck_bounces_off_a_goal_post_with_its_speed_toward_the_post_reversed()
        {
            RoundObject puck = Round(0, 0, 0, new Vector3(30, 0, -40), 4, 100, false);
            // The post at (3,0,0) makes the normal +X, so only the x component 30 flips and z
            // stays -40.
            RoundObject post = Round(3, 0, 0, Vector3.Zero, 0, 0, true);
            CollisionHandler.HandleCollisionXZ(ref puck, ref post);
            Near(new Vector3(-30, 0, -40), puck.Velocity);
            // The post is rigid with weight 0 and must keep its zero velocity.
            Assert.Equal(Vector3.Zero, post.Velocity);
        }

        [Fact]
        public void Objects_already_moving_apart_are_left_alone()
        {
            // The puck's velocity relative to the paddle is (50,0,20). Its part along the normal
            // +X is 50 > 0, so they are already separating and neither velocity changes.
            RoundObject paddle = Round(0, 0, 0, new Vector3(-50, 0, 0), 7, 10, true);
            RoundObject puck = Round(5, 0, 0, new Vector3(0, 0, 20), 4, 100, false);
            CollisionHandler.HandleCollisionXZ(ref paddle, ref puck);
            Assert.Equal(new Vector3(-50, 0, 0), paddle.Velocity);
            Assert.Equal(new Vector3(0, 0, 20), puck.Velocity);
        }

        [Fact]
        public void Two_objects_that_are_not_rigid_share_the_impulse_by_weight_and_move_apart()
        {
            RoundObject a = Round(0, 0, 0, new Vector3(20, 0, 5), 4, 10, false);
            RoundObject b = Round(4, 0, 3, new Vector3(-5, 0, 0), 4, 30, false);
            // Momentum is weight times velocity: 10*(20,0,5) + 30*(-5,0,0) = (50,0,50), which must
            // be the same after the collision.
            Vector3 momentum = 10 * a.Velocity + 30 * b.Velocity;
            CollisionHandler.HandleCollisionXZ(ref a, ref b);

            Near(momentum, 10 * a.Velocity + 30 * b.Velocity);
            // Before the collision b - a = (-25,0,-5), whose dot with the normal (4,0,3) is -115,
            // so they are closing. Afterwards that dot must be positive.
            Assert.True(Vector3.Dot(b.Velocity - a.Velocity, new Vector3(4, 0, 3)) > 0, "they move apart");
        }
    }

    public class MenuRuleTests
    {
        [Fact]
        public void Selection_moves_both_ways_and_wraps_around_at_the_ends()
        {
            menu m = new menu(Color.White, Color.Red, null);
            m.addMenuItem("Play", Vector2.Zero);
            m.addMenuItem("Options", Vector2.Zero);
            m.addMenuItem("Quit", Vector2.Zero);

            // With three items and the selection at 0, one step back wraps to the last index 2.
            // Later, two steps forward from 1 pass 2 and wrap to 0.
            m.selectPrev();
            Assert.Equal(2, m.curMenuItem);
            m.selectPrev();
            Assert.Equal(1, m.curMenuItem);
            m.selectNext();
            m.selectNext();
            Assert.Equal(0, m.curMenuItem);
            m.selectNext();
            Assert.Equal(1, m.curMenuItem);
        }
    }

    public class ModelRuleTests
    {
        [Fact]
        public void The_drawn_model_is_scaled_turned_and_placed_at_its_position()
        {
            // Scale .4 and a quarter turn about Y: model point (1,0,0) scales to (.4,0,0), turns
            // to (0,0,-.4), then moves by (10,0,5) to (10,0,4.6).
            Player paddle = new Player { Position = new Vector3(10, 0, 5), rscale = .4f, rotationy = MathHelper.PiOver2 };
            paddle.Update(null);
            Vector3 point = Vector3.Transform(new Vector3(1, 0, 0), paddle.GetWorld(Matrix.Identity));
            // A quarter turn about Y takes +X to -Z.
            Assert.True(Vector3.Distance(new Vector3(10, 0, 4.6f), point) < 1e-4f, "got " + point);
        }

        [Fact]
        public void The_shadow_pass_flattens_every_point_of_the_model_onto_the_table()
        {
            Player paddle = new Player { Position = new Vector3(-20, 3, 40), rscale = .4f, rotationx = .3f, rotationy = 2f };
            paddle.Update(null);
            // The plane with normal Up and distance -0.1 is y = 0.1, and the light comes along the
            // normalised (1,1,1).
            Matrix shadow = Matrix.CreateShadow(Vector3.Normalize(new Vector3(100, 100, 100)), new Plane(Vector3.Up, -.1f));
            // The points lie above, below and away from the model's origin, so a plain translation
            // would not pass.
            foreach (Vector3 modelPoint in new[] { Vector3.Zero, new Vector3(5, 8, -2), new Vector3(-7, -1, 4) })
            {
                Vector4 p = Vector4.Transform(new Vector4(modelPoint, 1), paddle.GetWorld(shadow));
                // A shadow matrix is projective, so height is read as Y/W after the homogeneous
                // divide and compared to four decimal places.
                Assert.Equal(.1f, p.Y / p.W, 4);
            }
        }
    }

    public class ParticleRuleTests
    {
        /// <summary>
        /// Reads a private instance field of ParticleSystem by name; the cast fails if the field's
        /// type is not T.
        /// </summary>
        static T Field<T>(ParticleSystem system, string name)
        {
            return (T)typeof(ParticleSystem).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
        }

        static ParticleSystem Fire(GameRun run)
        {
            // One system type serves every role in these tests, and Initialize is called before
            // any particle is added.
            ParticleSystem system = new FireParticleSystem1(run.Game, run.Game.Content);
            system.Initialize();
            return system;
        }

        static GameTime Seconds(double seconds)
        {
            // Only the elapsed game time is set; total time stays zero.
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        [Fact]
        public void A_particle_lives_between_half_and_all_of_the_duration_then_leaves_the_ring()
        {
            GameRun.Play(0, run =>
            {
                ParticleSystem fire = Fire(run);
                for (int i = 0; i < 100; i++)
                    fire.AddParticle(Vector3.Zero, Vector3.Zero);
                // All 100 particles start together. Each must survive an update of 1.9375 s
                // elapsed, and all must be gone after a further update of 2.0625 s.
                fire.Update(Seconds(1.9375));
                Assert.Equal(100, Field<int>(fire, "particleCount"));
                fire.Update(Seconds(2.0625));
                Assert.Equal(0, Field<int>(fire, "particleCount"));
            });
        }

        [Fact]
        public void A_full_ring_replaces_its_oldest_particle()
        {
            GameRun.Play(0, run =>
            {
                ParticleSystem fire = Fire(run);
                // 541 particles go into a ring expected to hold 540. Slot 0 is overwritten by the
                // last one (x = 540), and the oldest survivor, x = 1, sits at firstParticle.
                for (int i = 0; i <= 540; i++)
                    fire.AddParticle(new Vector3(i, 0, 0), Vector3.Zero);

                ParticleVertex[] particles = Field<ParticleVertex[]>(fire, "particles");
                int first = Field<int>(fire, "firstParticle");
                Assert.Equal(540, Field<int>(fire, "particleCount"));
                Assert.Equal(540f, particles[0].Position.X);
                Assert.Equal(1f, particles[first].Position.X);
            });
        }

        [Fact]
        public void A_projectile_trails_while_it_flies_and_bursts_when_it_is_back_at_its_start_height()
        {
            GameRun.Play(0, run =>
            {
                ParticleSystem explosion = Fire(run), smoke = Fire(run), trail = Fire(run);
                Vector3 start = new Vector3(5, 3, -2);
                Projectile projectile = new Projectile(explosion, smoke, trail, start);

                int frames = 0;
                // Update returns true while the projectile is still flying, and each pass feeds it
                // one 60 Hz frame.
                while (projectile.Update(Seconds(1 / 60.0)))
                {
                    frames++;
                    // A 9 s cap ends the loop if the projectile never lands.
                    Assert.True(frames < 60 * 9, "the projectile never came down");
                    Assert.True(Field<int>(trail, "particleCount") > 0, "no trail");
                    // Neither burst system may receive particles before the landing.
                    Assert.Equal(0, Field<int>(explosion, "particleCount"));
                    Assert.Equal(0, Field<int>(smoke, "particleCount"));
                }

                // Thrown up at 20 to 60 units/s against a gravity of 15, it flies 2.7 to 8 s.
                Assert.InRange(frames, 150, 60 * 8 + 2);
                Assert.True(Field<int>(explosion, "particleCount") > 0, "no explosion");
                Assert.True(Field<int>(smoke, "particleCount") > 0, "no explosion smoke");
                Vector3 burst = Field<ParticleVertex[]>(explosion, "particles")[0].Position;
                // The first explosion particle must sit no higher than the start and at most 1.1
                // below it.
                Assert.InRange(burst.Y, start.Y - 1.1f, start.Y);
            });
        }
    }
}
