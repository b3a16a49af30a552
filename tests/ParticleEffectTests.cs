/*
 * Checks the particle systems from the title into a match: fire on the title logo, smoke behind a
 * moving paddle, and fire on the puck only when it is fast. It also checks projectiles, with
 * trails, explosions and smoke, once the player's health is set to 950. Counts come from each
 * system's private particleCount, read by Flow.Particles.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace AirPlay.Tests
{
    // The 3D particle effects, fed by the running game.
    public class ParticleEffectTests
    {
        [Fact]
        public void Fire_on_the_title_logo_and_in_a_match_paddle_smoke_fire_on_a_fast_puck_and_projectiles_at_critical_health()
        {
            GameRun.Play(1, run =>
            {
                // atTitle runs once the title has loaded; ten updates there must give at least 10
                // logo fire particles.
                Flow.ToMatch(run, 0, () =>
                {
                    run.Frames(10);
                    Assert.True(Flow.Particles(run, "fireParticles1") >= 10, "fire on the title logo");
                });
                run.Frame();
                // There is no smoke before any paddle has moved.
                Assert.Equal(0, Flow.Particles(run, "smokePlumeParticles"));
                run.Pads[0].SetSticks(new Vector2(1, 0), Vector2.Zero);
                run.Frames(10);
                run.Pads[0].SetSticks(Vector2.Zero, Vector2.Zero);
                Assert.True(Flow.Particles(run, "smokePlumeParticles") >= 5, "smoke behind the moving paddle");

                // A puck resting on the centre spot burns too, so it is first put to rest off it.
                Flow.PutPuck(run, new Vector3(0, 0.5f, -100), Vector3.Zero);
                run.Frames(5);
                // The fire count with the puck at rest off the centre spot is the baseline, and
                // ten more updates must not add to it.
                int fire = Flow.Particles(run, "fireParticles");
                run.Frames(10);
                Assert.Equal(fire, Flow.Particles(run, "fireParticles"));
                // At speed 170 the puck burns, adding at least 8 particles in 10 updates.
                Flow.Puck(run).Velocity = new Vector3(170, 0, 0);
                run.Frames(10);
                Assert.True(Flow.Particles(run, "fireParticles") >= fire + 8, "fire on the fast puck");
                // The puck is put back to rest off the centre spot.
                Flow.PutPuck(run, new Vector3(0, 0.5f, -100), Vector3.Zero);

                // With health at 950, projectiles must appear within two updates.
                run.Set("mCurrentHealth", 950);
                run.Frames(2);
                Assert.NotEmpty(run.Get<System.Collections.Generic.List<Projectile>>("projectiles"));
                Assert.True(Flow.Particles(run, "projectileTrailParticles") > 0, "projectile trails");
                // Up to 8.5 s of game time is allowed for a projectile to burst.
                run.WaitFor(() => Flow.Particles(run, "explosionParticles") > 0, 8.5, "a projectile bursting");
                Assert.True(Flow.Particles(run, "explosionSmokeParticles") > 0, "explosion smoke");
            });
        }
    }
}
