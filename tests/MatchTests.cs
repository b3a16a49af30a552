/*
 * Plays matches through virtual pads and checks controls and physics. It covers each stick's
 * paddle, the AI chasing and striking the puck, paddle clashes costing health, goals scored by
 * shot speed, the stop at the ball and the kick, and which pad drives which paddle in Versus and
 * Arcade 2P. The puck, paddles and fields are set directly, frames are stepped, and the results
 * are read back by field name.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AirPlay.Tests
{
    // Matches driven by the pads.
    public class MatchTests
    {
        [Fact]
        public void Arcade_1P_sticks_drive_the_paddles_the_AI_chases_the_clock_runs_and_hits_clashes_and_goals_count()
        {
            GameRun.Play(1, run =>
            {
                Flow.ToMatch(run);
                // ToMatch returns before the match's first update, so the clock is still exactly
                // 3:00.
                Assert.Equal(TimeSpan.FromMinutes(3), run.Get<TimeSpan>("mGameTimeRemaining"));
                run.Frames(60);
                // GameRun caps MaxElapsedTime at TargetElapsedTime, so each frame is one fixed
                // update. At 60 a second, 60 frames take 180 s down to about 179 s, and the range
                // allows 0.1 s either way.
                Assert.InRange(run.Get<TimeSpan>("mGameTimeRemaining").TotalSeconds, 178.9, 179.1);

                Player near = run.Get<Player>("playerPaddle");
                Player1 far = run.Get<Player1>("playerPaddle1");
                Vector3 nearStart = near.Position, farStart = far.Position;
                // The left stick pushed right must move only the near paddle, more than 15 units
                // in 10 updates, and leave the far one exactly where it was.
                run.Pads[0].SetSticks(new Vector2(1, 0), Vector2.Zero);
                run.Frames(10);
                Assert.True(near.Position.X > nearStart.X + 15, "left stick, near paddle: " + near.Position);
                Assert.Equal(farStart, far.Position);
                // Right stick up moves the far paddle towards negative Z.
                run.Pads[0].SetSticks(Vector2.Zero, new Vector2(0, 1));
                run.Frames(10);
                Assert.True(far.Position.Z < farStart.Z - 15, "right stick, far paddle: " + far.Position);

                // On the computer's half the AI paddle leaves home for the puck and strikes it away.
                run.Pads[0].SetSticks(Vector2.Zero, Vector2.Zero);
                Computer computer = run.Get<Computer>("computerPaddle");
                Vector3 home = computer.Position;
                // The puck is set at rest at z -20, on the computer's side of the table.
                Flow.PutPuck(run, new Vector3(0, 0.5f, -20), Vector3.Zero);
                run.Frames(20);
                // The AI paddle moves more than 10 towards positive Z, and the puck leaves faster
                // than 10 towards the player's end.
                Assert.True(computer.Position.Z > home.Z + 10, "AI paddle: " + computer.Position);
                Assert.True(Flow.Puck(run).Velocity.Z > 10, "AI hit: " + Flow.Puck(run).Velocity);

                // The near paddle driven into the computer's costs both sides health.
                Flow.PutPuck(run, new Vector3(100, 0.5f, -100), Vector3.Zero);
                run.Frames(30);
                // The near paddle is placed 20 units on the player's side of the computer's
                // paddle, then driven up into it for 10 updates.
                near.Position = computer.Position + new Vector3(0, 0, 20);
                run.Pads[0].SetSticks(new Vector2(0, 1), Vector2.Zero);
                run.Frames(10);
                run.Pads[0].SetSticks(Vector2.Zero, Vector2.Zero);
                // The player's health must stay above 0 while the computer's drops below 1000.
                Assert.True(run.Get<int>("mCurrentHealth") > 0, "player health after a clash");
                Assert.True(run.Get<int>("mCurrentHealth1") < 1000, "computer health after a clash");

                // Rolled into the computer's goal mouth: 10000 to the player, puck back on the spot.
                run.Frames(30);
                // The score is read just before the shot, so the goal is checked as a difference.
                int score = run.Get<int>("playerScore");
                // At x 10, z -240 and speed 100 towards negative Z, this shot is below the 150
                // that the 20000 test uses.
                Flow.PutPuck(run, new Vector3(10, 0.5f, -240), new Vector3(0, 0, -100));
                run.WaitFor(() => run.Get<int>("playerScore") != score, 1, "the goal");
                Assert.Equal(score + 10000, run.Get<int>("playerScore"));
                // Only X and Z are compared: the puck must be back at the centre, at rest.
                Assert.Equal(Vector2.Zero, new Vector2(Flow.Puck(run).Position.X, Flow.Puck(run).Position.Z));
                Assert.Equal(Vector3.Zero, Flow.Puck(run).Velocity);
            });
        }

        [Fact]
        public void A_paddle_stops_where_it_meets_the_ball_and_a_kick_sends_it_as_fast_sideways_as_forward()
        {
            GameRun.Play(1, run =>
            {
                Flow.ToMatch(run);
                run.Frames(2);
                Player near = run.Get<Player>("playerPaddle");
                // Driven up the table against a resting ball, the near paddle stops where it touches.
                run.Pads[0].SetSticks(new Vector2(0, 1), Vector2.Zero);
                run.Frames(2);
                Vector3 touching = near.Position;
                // The ball is placed 9.5 units towards negative Z from where the paddle stopped,
                // and 0.5 up, at rest.
                Flow.PutPuck(run, touching + new Vector3(0, 0.5f, -9.5f), Vector3.Zero);
                run.Frame();
                // The stick is still held forward, yet the paddle has not moved.
                Assert.Equal(touching, near.Position);

                // X on a ball at speed 40 against the paddle: X 401 and Z -399, capped to 200.
                run.Pads[0].SetSticks(Vector2.Zero, Vector2.Zero);
                // X is held for two updates before the ball arrives against the paddle at speed
                // 40.
                run.Pads[0].SetButton(Buttons.X, true);
                run.Frames(2);
                Flow.PutPuck(run, near.Position + new Vector3(0, 0.5f, -9.5f), new Vector3(0, 0, 40));
                run.Frame();
                Vector3 kicked = Flow.Puck(run).Velocity;
                // Scaled to length 200, X 401 and Z -399 give about 141.7 and -141.2. So |Z| < 2X
                // holds, while a kick with no sideways part would fail it.
                Assert.True(kicked.X > 0 && Math.Abs(kicked.Z) < 2 * kicked.X, "kick: " + kicked);
            });
        }

        [Fact]
        public void A_shot_at_150_or_more_into_the_player_goal_gives_the_computer_20000()
        {
            GameRun.Play(1, run =>
            {
                Flow.ToMatch(run);
                run.Frames(2);
                // At z 245, towards positive Z, the puck is in the player's goal mouth, moving at
                // 160, above 150.
                Flow.PutPuck(run, new Vector3(10, 0.5f, 245), new Vector3(0, 0, 160));
                run.WaitFor(() => run.Get<int>("computerScore") != 0, 1, "the goal");
                // Equal, not just non-zero: the goal counts once, at 20000.
                Assert.Equal(20000, run.Get<int>("computerScore"));
            });
        }

        [Fact]
        public void Versus_pad_2_joins_confirms_and_its_left_stick_drives_the_computer_paddle_with_no_AI()
        {
            Flow.PlayFull(2, run =>
            {
                // Menu item 1, Versus, has ToMatch join and confirm pad 2 as well.
                Flow.ToMatch(run, 1);
                run.Frames(2);
                Computer computer = run.Get<Computer>("computerPaddle");
                Vector3 start = computer.Position;
                Flow.PutPuck(run, new Vector3(0, 0.5f, -20), Vector3.Zero);
                run.Frames(20);
                // With the puck on the computer's side, the paddle stays put, unlike in Arcade 1P:
                // no AI drives it.
                Assert.Equal(start, computer.Position);
                run.Pads[1].SetSticks(new Vector2(1, 0), Vector2.Zero);
                run.Frames(10);
                Assert.True(computer.Position.X > start.X + 15, "pad 2 moves it: " + computer.Position);
            });
        }

        [Fact]
        public void Arcade_2P_pad_2_left_stick_drives_the_far_player_paddle()
        {
            Flow.PlayFull(2, run =>
            {
                // Menu item 2, Arcade 2P: pad 2 joins but does not confirm.
                Flow.ToMatch(run, 2);
                run.Frames(2);
                Player1 far = run.Get<Player1>("playerPaddle1");
                Vector3 start = far.Position;
                // Pad 1's right stick, which drives the far paddle in Arcade 1P, must leave it
                // still here.
                run.Pads[0].SetSticks(Vector2.Zero, new Vector2(1, 0));
                run.Frames(10);
                Assert.Equal(start, far.Position);
                run.Pads[0].SetSticks(Vector2.Zero, Vector2.Zero);
                run.Pads[1].SetSticks(new Vector2(1, 0), Vector2.Zero);
                run.Frames(10);
                Assert.True(far.Position.X > start.X + 15, "pad 2 moves it: " + far.Position);
            });
        }
    }
}
