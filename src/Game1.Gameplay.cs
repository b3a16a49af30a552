/*
 * Loads the game's content and runs the per-frame play logic: gamepad sticks become clamped target
 * positions and facing angles for up to four paddles, puck contacts with paddles, goal posts and
 * walls are resolved, goals and ring pickups pay out points, and the two computer paddles are
 * steered. The methods pass little as arguments and instead share state on the class: puck, the
 * four paddles, hockeyTable, Ring, the two scores, the two health values, ringactive,
 * elapsedTimeHit and oldpuckvelocity. CheckForCollisions advances the puck by its velocity for the
 * frame and calls CheckForGoalMouthCollisions when the puck is within the goal's X span.
 * CheckForGoal calls ResetPuck after a score. HandleInput and DoComputerAI only set TargetPosition
 * and rotationy, and leave the actual movement to the paddle objects. LoadContent initializes the
 * objects all of these read, and the framework runs it before the first update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace AirPlay
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Loading / Unloading Content

        /// <summary>
        /// Called by the framework once the graphics device exists. Each Initialize call hands one
        /// loaded model to its game object, and later code reads those objects' positions and
        /// radii.
        /// </summary>
        protected override void LoadContent()
        {
            // Load the sky sphere model, texture, and effect
            SkySphereEffect = content.Load<Effect>("Content\\SkySphere");
            // The sky sphere's effect and mesh are stored in two separate fields, and nothing in
            // this method joins them.
            SkySphere = content.Load<Model>("Content\\SphereHighPoly");
            
            // The splash screen loads its own assets through the same graphics manager and content
            // manager that this method uses.
            splash_screen.LoadGraphicsContent(this.graphics, this.content);
            // This texture is kept in particletexture; particlecreate, which CheckForCollisions
            // calls on wall hits, takes no arguments and works from fields set on the class.
            particletexture = content.Load<Texture2D>("Content\\Images\\multicolored");
            
            // Load the title screen's figures, the ring and the two logos
            Dude.Initialize(content.Load<Model>("Content\\Models\\airhip"));
            
            // Dude1 gets its own model. The three title figures and the ring are separate objects,
            // even where two of them share an asset.
            Dude1.Initialize(content.Load<Model>("Content\\Models\\airladyT"));

            // Dude2 is given the puck model, the same asset the game puck loads below.
            Dude2.Initialize(content.Load<Model>("Content\\Models\\puck"));

            // Ring is the object whose Position DoComputerAI chases and whose contact with a
            // paddle CheckForCollisions scores.
            Ring.Initialize(content.Load<Model>("Content\\Models\\rings"));

            LogoGo.Initialize(content.Load<Model>("Content\\Models\\LogoGo"));

            Logo.Initialize(content.Load<Model>("Content\\Models\\Logo"));

            // Load the hockey table and apply effect and textures to it
            howto = content.Load<Texture2D>("Content\\Images\\howto");
            // The how-to image and the gamepad picture are plain textures, loaded here alongside
            // the table.
            gamePad = content.Load<Texture2D>("Content\\Images\\GamePad");
            // hockeyTable's Width, Depth, GoalRadius and Position are read by the collision, input
            // and AI code below to set every playing-area limit.
            hockeyTable.Initialize(content.Load<Model>("Content\\Scene\\Stadium"));
           puck.Initialize(content.Load<Model>("Content\\Models\\puck"));
           // All four paddles load the same paddle asset. They differ only in the positions,
           // targets and angles this class gives them later.
           playerPaddle.Initialize(content.Load<Model>("Content\\Models\\paddle"));
           computerPaddle.Initialize(content.Load<Model>("Content\\Models\\paddle"));
           playerPaddle1.Initialize(content.Load<Model>("Content\\Models\\paddle"));
           computerPaddle1.Initialize(content.Load<Model>("Content\\Models\\paddle"));
            // intro and trigamma are SoundEffect objects. The sounds played in the collision code
            // (balllost, cheer, ring, damage, hitplay) are not loaded in this method.
            intro = content.Load<SoundEffect>("Content\\Sound\\Intro");
            mTime = content.Load<SpriteFont>("Content\\myTime");
            trigamma = content.Load<SoundEffect>("Content\\Sound\\Trigamma");
            // Two sprite fonts are loaded, mTime and mTimeM, for separate text styles.
            mTimeM = content.Load<SpriteFont>("Content\\myTimeM");
            // The SpriteBatch needs graphics.GraphicsDevice, which is available once LoadContent
            // runs.
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            Black = content.Load<Texture2D>("Content\\Images\\Black");
            gamma = content.Load<Texture2D>("Content\\Images\\Trigamma");
            triSmall = content.Load<Texture2D>("Content\\Images\\Trismall");
            // The button images (A, B, X, exit) and the prompt images that follow are independent
            // textures, each held in its own field.
            buttA = content.Load<Texture2D>("Content\\Images\\ButtA");
            buttB = content.Load<Texture2D>("Content\\Images\\ButtB");
            buttX = content.Load<Texture2D>("Content\\Images\\ButtX");
            buttExit = content.Load<Texture2D>("Content\\Images\\ButtExit");
            pushA = content.Load<Texture2D>("Content\\Images\\pushA");
            gameOver = content.Load<Texture2D>("Content\\Images\\gameover");
            died = content.Load<Texture2D>("Content\\Images\\died");
            infobutt = content.Load<Texture2D>("Content\\Images\\infobutt");
            howbutt = content.Load<Texture2D>("Content\\Images\\howbutt");
            pushX = content.Load<Texture2D>("Content\\Images\\pushX");
            pushY = content.Load<Texture2D>("Content\\Images\\pushY");
            hold = content.Load<Texture2D>("Content\\Images\\hold");
            buyit = content.Load<Texture2D>("Content\\Images\\buyitnow");
            // The music is loaded as a Song, which MediaPlayer plays, unlike the SoundEffect
            // objects above.
            pandora = content.Load<Song>("Content\\Sound\\pandora");

        }

        /// <summary>
        /// Empty; none of the assets loaded above is released here by hand.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        #endregion

        #region Puck and Score helpers

        // Used when scoring, or after game has paused
        private void ResetPuck(bool player, GameTime gameTime)
        {
            // Velocity is zeroed first so the puck rests at the centre spot. Both values of the
            // player flag put it at the origin.
            puck.Velocity = Vector3.Zero;
            if (player)
                puck.Position = new Vector3(0, 0, 0);
            else
                puck.Position = new Vector3(0, 0, 0);

            // If the centre spot overlaps a paddle, the puck is pushed 2.5 paddle radii along Z
            // away from it: toward minus Z for the player paddle, toward plus Z for the computer
            // paddle. For example, a Radius of 10 moves it 25 units. Because of the else, only the
            // first overlapping paddle of this pair is used.
            if (Vector3.Distance(puck.Position, playerPaddle.Position) <
                puck.Radius + playerPaddle.CollisionRadius)
                puck.Position += new Vector3(0, 0, -playerPaddle.Radius * 2.5f);
            else
                if (Vector3.Distance(puck.Position, computerPaddle.Position) <
                    puck.Radius + computerPaddle.CollisionRadius)
                    puck.Position += new Vector3(0, 0, computerPaddle.Radius * 2.5f);

            // The second pair is tested after the first push and against the already moved
            // position, so the puck can be shifted twice in one reset.
            if (Vector3.Distance(puck.Position, playerPaddle1.Position) <
                puck.Radius + playerPaddle1.CollisionRadius)
                puck.Position += new Vector3(0, 0, -playerPaddle1.Radius * 2.5f);
            else
                if (Vector3.Distance(puck.Position, computerPaddle1.Position) <
                    puck.Radius + computerPaddle1.CollisionRadius)
                    puck.Position += new Vector3(0, 0, computerPaddle1.Radius * 2.5f);
        }

        // Returns true if one of the players scored
        private bool CheckForGoal(Vector3 puckPosition, GameTime gameTime)
        {
            // The goal line is half the table depth plus one puck radius, so a goal counts only
            // once the whole puck has crossed the end. For example, Depth 400 and Radius 10 give
            // 210, so a Z of 211 scores and 210 does not.
            float puckToGoalMouth = hockeyTable.Depth / 2 + puck.Radius;
            bool scored = false;

            // Crossing the positive-Z end credits the computer, and crossing the negative-Z end
            // credits the player.
            if (puckPosition.Z > puckToGoalMouth)
            {
                computerScore += 10000;
                computerGoal = true;
                // ResetPuck runs before the bonus check below, so from here on puck.Velocity is
                // zero.
                ResetPuck(true, gameTime);
                scored = true;
                  balllost.Play(0.5f, 0.0f, 0.0f, false);
                  cheer.Play(0.5f, 0.0f, 0.0f, false);
                  // oldpuckvelocity holds the speed stored at the end of the previous call. A goal
                  // struck at 150 or more therefore earns 20000 in total instead of 10000.
                  if (oldpuckvelocity >= 150) computerScore += 10000;
            }
            else if (puckPosition.Z < -puckToGoalMouth)
            {
                // This branch mirrors the one above with the player's score and flag. The two
                // branches exclude each other, so at most one goal is counted per call.
                playerScore += 10000;
                playerGoal = true;
                ResetPuck(false, gameTime);
                scored = true;
                 balllost.Play(0.5f, 0.0f, 0.0f, false);
                 cheer.Play(0.5f, 0.0f, 0.0f, false);
                 if (oldpuckvelocity >= 150) playerScore += 10000;
            }
            // The speed is stored after any reset, so after a goal it records zero and the next
            // call compares against that.
            oldpuckvelocity = puck.Velocity.Length();
            // The caller gets true only on the frame the goal is counted. The score, the goal flag
            // and the reset have already happened by then.
            return scored;
        }

        // This function is called when the puck is in the goal mouth
        private bool CheckForGoalMouthCollisions(float seconds, RoundObject roPuck)
        {
            // Tests the roPuck passed in, which carries this frame's moved position, rather than
            // puck.Position.
            Vector3 puckPosition = roPuck.Position;

            // First, figure out if the puck is near the top or bottom goal
            float topPlayingArea = hockeyTable.Depth / 2 - puck.Radius;
            // goalIndex picks the row of goalPosts: 0 for the positive-Z end and 1 for the
            // negative-Z end. A puck between the two limits is in neither mouth, and the method
            // returns false.
            int goalIndex;
            if (puckPosition.Z > topPlayingArea)
                goalIndex = 0;
            else if (puckPosition.Z < -topPlayingArea)
                goalIndex = 1;
            else
                return false;

            // The favored goal post is determined by goalIndex.
            // Check for collisions between the puck (roPuck) and
            //    all goalPosts[goalIndex]
            // Handle the collisions by assigning a new velocity to the puck
            for (int i = 0; i < 2; i++)
            {
                // Only the two posts of the chosen end are tested. The loop returns on the first
                // hit, so at most one post contact is handled per call.
                if (CollisionHandler.CheckForCollisionXZ(roPuck, goalPosts[goalIndex, i]))
                {
                    // The velocity HandleCollisionXZ leaves in roPuck is copied onto
                    // puck.Velocity, which the rest of the frame reads. Position is not copied
                    // back here.
                    CollisionHandler.HandleCollisionXZ(ref roPuck, ref goalPosts[goalIndex, i]);
                    puck.Velocity = roPuck.Velocity;

                    return true;
                }
            }
            // No post was touched, so the caller raises no Wall flag. A puck in the mouth but
            // clear of both posts keeps moving and can go on to cross the goal line.
            return false;
        }

        #endregion

        #region Collision checking

        /// <summary>
        /// Resolves one frame of contacts and returns every CollisionStates flag raised, combined
        /// with OR so several can be reported at once. Paddle contacts with the puck come first,
        /// then ring pickups, then the player-versus-computer paddle bump. Only after those is the
        /// puck advanced by velocity times seconds and tested against the goal mouth or the walls,
        /// and the speed cap is applied last.
        /// </summary>
        private CollisionStates CheckForCollisions(GameTime gameTime, float seconds,
            RoundObject roPuck,
            RoundObject roPlayerPaddle, RoundObject roPlayerPaddle1,
            RoundObject roComputerPaddle, RoundObject roComputerPaddle1, RoundObject roRing)
        {
            // None is the starting value, so a frame with no contact returns None.
            CollisionStates collisionState = CollisionStates.None;

            // Gets Build of the playing field
            float maxX = hockeyTable.Width / 2 - puck.Radius;
            float maxZ = hockeyTable.Depth / 2 - puck.Radius;

            float minX = -maxX;
            float minZ = -maxZ;

            Vector3 position = roPuck.Position;
            // elapsedTimeHit builds up across frames. It is reset only when a hit comes at least
            // 0.2 s after the last reset, and this spaces out the wall hit sound.
            elapsedTimeHit += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Check if the puck collides with the paddles
            if (CollisionHandler.CheckForCollisionXZ(roPuck, roPlayerPaddle))
            {
                // The paddle is passed first and the puck second, the reverse of the goal-post
                // call. The puck's new velocity is copied back onto puck.Velocity.
                CollisionHandler.HandleCollisionXZ(ref roPlayerPaddle, ref roPuck);
                puck.Velocity = roPuck.Velocity;
                collisionState |= CollisionStates.PlayerPaddle;
                  // playerTouch records which side touched the puck last: player paddles set it
                  // and computer paddles clear it. The checks run in this order, so if both sides
                  // touch in one frame the computer side is recorded.
                  playerTouch = true;
                  // Paddle hits only reset the timer here and play no sound. They still delay the
                  // next wall sound by up to 0.2 s.
                  if (elapsedTimeHit >= 0.2f)
                  {
                      elapsedTimeHit = 0.0f;
                  }
                  
            }
            // The four paddle checks are independent ifs, so one frame can handle several paddle
            // contacts in turn. Each contact starts from the velocity the previous one left.
            if (CollisionHandler.CheckForCollisionXZ(roPuck, roPlayerPaddle1))
            {
                CollisionHandler.HandleCollisionXZ(ref roPlayerPaddle1, ref roPuck);
                puck.Velocity = roPuck.Velocity;
                collisionState |= CollisionStates.PlayerPaddle1;
                  playerTouch = true;
                  if (elapsedTimeHit >= 0.2f)
                  {
                      elapsedTimeHit = 0.0f;
                  }
                 
            }
            if (CollisionHandler.CheckForCollisionXZ(roPuck, roComputerPaddle))
            {
                CollisionHandler.HandleCollisionXZ(ref roComputerPaddle, ref roPuck);
                puck.Velocity = roPuck.Velocity;
                collisionState |= CollisionStates.ComputerPaddle;
                playerTouch = false;
                if (elapsedTimeHit >= 0.2f)
                {
                    elapsedTimeHit = 0.0f;
                }
            }
            if (CollisionHandler.CheckForCollisionXZ(roPuck, roComputerPaddle1))
            {
                CollisionHandler.HandleCollisionXZ(ref roComputerPaddle1, ref roPuck);
                puck.Velocity = roPuck.Velocity;
                collisionState |= CollisionStates.ComputerPaddle1;
                playerTouch = false;
                if (elapsedTimeHit >= 0.2f)
                {
                    elapsedTimeHit = 0.0f;
                }
            }

            // Check if paddles hit the ring and play sound plus adjust scores and reset health
            if (CollisionHandler.CheckForCollisionXZ(roPlayerPaddle, roRing))
            {
                // The ring flag is raised on any overlap. Points, the ring sound and the health
                // change happen only while ringactive is true, and the first paddle to collect the
                // ring clears the flag, so one ring pays out once.
                collisionState |= CollisionStates.PlayerRing;
                if (ringactive == true)
                {
                    playerScore += 1000;
                    ringactive = false;
                   
                    
                    ring.Play(0.5f, 0.0f, 0.0f, false);
                    // A player pickup lowers mCurrentHealth by 200, while a computer pickup below
                    // raises mCurrentHealth1 by 200.
                    mCurrentHealth -= 200;
                }
            }
            if (CollisionHandler.CheckForCollisionXZ(roPlayerPaddle1, roRing))
            {
                collisionState |= CollisionStates.Player1Ring;
                if (ringactive == true)
                {
                    playerScore += 1000;
                    ringactive = false;


                    ring.Play(0.5f, 0.0f, 0.0f, false);
                    mCurrentHealth -= 200;
                }
            }
            if (CollisionHandler.CheckForCollisionXZ(roComputerPaddle, roRing))
            {
                collisionState |= CollisionStates.ComputerRing;
                if (ringactive == true)
                {
                    computerScore += 1000;
                    ringactive = false;
                   
                    
                    ring.Play(0.5f, 0.0f, 0.0f, false);
                    mCurrentHealth1 += 200;
                }
            }
            if (CollisionHandler.CheckForCollisionXZ(roComputerPaddle1, roRing))
            {
                collisionState |= CollisionStates.Computer1Ring;
                if (ringactive == true)
                {
                    computerScore += 1000;
                    ringactive = false;


                    ring.Play(0.5f, 0.0f, 0.0f, false);
                    mCurrentHealth1 += 200;
                }
            }
            // Check if paddles collide inbetween themselves and adjust health and play sound
            if (CollisionHandler.CheckForCollisionXZ(roPlayerPaddle, roComputerPaddle))
            {
                
                // Only playerPaddle against computerPaddle is tested. The two "1" paddles never
                // trigger this bump.
                collisionState |= CollisionStates.PlayerComputer;
                // The ranges 0 to 6 and 7 to 13 apply the same +50 and -50 changes. A
                // computerSelect of 14 instead gives mCurrentHealth +150 and mCurrentHealth1 -5.
                // For example, playerSelect 3 with computerSelect 14 raises mCurrentHealth by 200
                // in total and lowers mCurrentHealth1 by 5.
                if (playerSelect >= 0 && playerSelect <= 6) { mCurrentHealth += 50; }
                if (computerSelect >= 0 && computerSelect <= 6) { mCurrentHealth1 -= 50; }
                if (playerSelect >= 7 && playerSelect <= 13) { mCurrentHealth += 50; }
                if (computerSelect >= 7 && computerSelect <= 13) { mCurrentHealth1 -= 50; }
                if (computerSelect == 14) { mCurrentHealth += 150; mCurrentHealth1 -= 5; }
                // The damage sound plays on every frame the two paddles overlap, with no timer
                // check.
                damage.Play(1.0f, 0.0f, 0.0f, false);
            }

            // add new coordinates on xz plane for the puck
            position = puck.Position + (puck.Velocity * seconds);
            // The moved position goes only into roPuck, so the goal-mouth and wall tests see this
            // frame's position. For example, Z 100 with a Z velocity of 50 and seconds 0.02 gives
            // Z 101.
            roPuck.Position = position;

            // Is the puck near a goal post?
            if (position.X < hockeyTable.GoalRadius &&
                position.X > -hockeyTable.GoalRadius)
            {
                // Inside the goal's X span no wall is tested, so the puck can pass the end line
                // into the goal. Only a post contact raises the Wall flag there.
                if (CheckForGoalMouthCollisions(seconds, roPuck))
                    collisionState |= CollisionStates.Wall;
            }
            else
            {
                // If the puck has hit the hockey rink's walls, set a new velocity 
                //   and send new sounds to the speakers.
                if (position.X < minX || position.X > maxX)
                {
                    // The bounce negates the X velocity and leaves the position as it is.
                    collisionState |= CollisionStates.Wall;
                    puck.Velocity.X = -puck.Velocity.X;
                    if (elapsedTimeHit >= 0.2f)
                    {
                        elapsedTimeHit = 0.0f;
                        // The hit sound plays only if at least 0.2 s have passed since
                        // elapsedTimeHit was last reset.
                        hitplay.Play(0.5f, 0.0f, 0.0f, false);
                    }
                    // particlecreate takes no arguments, so the emitter point (640, 360) and
                    // decidetype 2 have to be stored on the class before the call.
                    emitx = 640;
                    emity = 360;
                    decidetype = 2;
                    particlecreate();
                }

                // X and Z are tested independently, so a corner hit reverses both components and
                // calls particlecreate twice.
                if (position.Z < minZ || position.Z > maxZ)
                {
                    collisionState |= CollisionStates.Wall;
                    puck.Velocity.Z = -puck.Velocity.Z;
                    if (elapsedTimeHit >= 0.2f)
                    {
                        elapsedTimeHit = 0.0f;
                        hitplay.Play(0.5f, 0.0f, 0.0f, false);
                    }
                    emitx = 640;
                    emity = 360;
                    decidetype = 2;
                    particlecreate();
                }
            }

            // Modify the puck's velocity if the magnitude is too fast
            if (puck.Velocity.Length() > 200)
                puck.Velocity *= 200 / puck.Velocity.Length();

            // By this point any speed above 200 has been scaled down to exactly 200 with its
            // direction kept, for example (0,0,300) to (0,0,200).
            return collisionState;
        }
        #endregion

        #region Input handling

        /// <summary>
        /// Turns stick deflection into TargetPosition and rotationy for the paddles the current
        /// mode hands to people. playerPaddle always follows the first pad's left stick. whichplay
        /// 1 adds playerPaddle1 on that pad's right stick. whichplay 3 moves playerPaddle1 with the
        /// left stick of CurrentPlayer1's pad. whichplay 2 moves playerPaddle1 with the first pad's
        /// right stick and both computer paddles with the second pad's sticks.
        /// </summary>
        private void HandleInput()
        {
            // The first pad's state is read once and reused for both of its sticks.
            GamePadState currentState = GamePad.GetState(CurrentPlayer);

            float leftThumbstickY = currentState.ThumbSticks.Left.Y;
            float leftThumbstickX = currentState.ThumbSticks.Left.X;

            // Full deflection moves the target one paddle radius per call, and the same radius
            // sets the margin that keeps the paddle centre two radii inside each table edge. For
            // example, Depth 400 with the table at Z 0 and Radius 10 gives a Z range of -180 to
            // 180.
            float movementRate = playerPaddle.Radius;
            float radius = movementRate;           
            float topPlayingArea = hockeyTable.Position.Z +
                (hockeyTable.Depth * -1 / 2) + radius * 2;
            float bottomPlayingArea = hockeyTable.Position.Z +
                hockeyTable.Depth / 2 - radius * 2;

            float rightPlayingArea = hockeyTable.Position.X +
                hockeyTable.Width / 2 - radius * 2;
            float leftPlayingArea = hockeyTable.Position.X -
                hockeyTable.Width / 2 + radius * 2;

            // X is clamped on both sides, so a target past an edge is pulled back to the edge line
            // instead of being rejected.
            float leftTestArea = playerPaddle.Position.X + leftThumbstickX * movementRate;
            if (leftTestArea > rightPlayingArea)
                leftTestArea = rightPlayingArea;
            if (leftTestArea < leftPlayingArea)
                leftTestArea = leftPlayingArea;

            // Stick Y is subtracted, so pushing the stick up moves the target toward negative Z.
            float topTestArea = playerPaddle.Position.Z - leftThumbstickY * movementRate;
            if (topTestArea > bottomPlayingArea)
                topTestArea = bottomPlayingArea;
            if (topTestArea < topPlayingArea)
                topTestArea = topPlayingArea;
            // Y is fixed at 0, so every target lies on the table plane.
            playerPaddle.TargetPosition = new Vector3(leftTestArea, 0, topTestArea);

            //animation
            Vector2 leftStick = Vector2.Normalize(currentState.ThumbSticks.Left);
            if ((currentState.ThumbSticks.Left.X >= 0f || currentState.ThumbSticks.Left.X <= 0f || currentState.ThumbSticks.Left.Y >= 0f || currentState.ThumbSticks.Left.Y <= 0f))
            
            {
                // Acos of the normalized stick Y gives the angle from straight up, from 0 to pi.
                // It is negated when X is positive, which sets the side of the turn. For example,
                // stick (1,0) gives pi/2, then -pi/2.
                playerPaddle.rotationy = (float)Math.Acos(leftStick.Y);
                if (currentState.ThumbSticks.Left.X > 0f)
                {
                    playerPaddle.rotationy = -playerPaddle.rotationy;
                }
            }
            if (currentState.ThumbSticks.Left.X > 0f || currentState.ThumbSticks.Left.X < 0f || currentState.ThumbSticks.Left.Y > 0f || currentState.ThumbSticks.Left.Y < 0f)
            {
                // The smoke plume is updated only while the stick is off centre.
                UpdateSmokePlume();
            }
            // Normalizing a centred stick gives no usable direction. This check comes after the
            // angle is set and overrides it with 0.
            if (currentState.ThumbSticks.Left.X == 0f)
            {
                if (currentState.ThumbSticks.Left.Y == 0f)
                {
                    playerPaddle.rotationy = 0f;
                }
            }
            // ring guy
            if (whichplay == 1)
            {
                // Mode 1 steers playerPaddle1 with the same pad's right stick, using the same
                // steps and limits based on playerPaddle1's own radius.
                float rightThumbstickY = currentState.ThumbSticks.Right.Y;
                float rightThumbstickX = currentState.ThumbSticks.Right.X;

                float movementRate1 = playerPaddle1.Radius;
                float radius1 = movementRate1;
                float topPlayingArea1 = hockeyTable.Position.Z +
                    (hockeyTable.Depth * -1 / 2) + radius1 * 2;
                float bottomPlayingArea1 = hockeyTable.Position.Z +
                    hockeyTable.Depth / 2 - radius1 * 2;

                float rightPlayingArea1 = hockeyTable.Position.X +
                    hockeyTable.Width / 2 - radius1 * 2;
                float leftPlayingArea1 = hockeyTable.Position.X -
                    hockeyTable.Width / 2 + radius1 * 2;

                float leftTestArea1 = playerPaddle1.Position.X + rightThumbstickX * movementRate1;
                if (leftTestArea1 > rightPlayingArea1)
                    leftTestArea1 = rightPlayingArea1;
                if (leftTestArea1 < leftPlayingArea1)
                    leftTestArea1 = leftPlayingArea1;

                float topTestArea1 = playerPaddle1.Position.Z - rightThumbstickY * movementRate1;
                if (topTestArea1 > bottomPlayingArea1)
                    topTestArea1 = bottomPlayingArea1;
                if (topTestArea1 < topPlayingArea1)
                    topTestArea1 = topPlayingArea1;
                // playerPaddle1 gets its target the same way playerPaddle does above: one radius
                // per call, clamped two radii inside each edge.
                playerPaddle1.TargetPosition = new Vector3(leftTestArea1, 0, topTestArea1);
            
                //animation
                Vector2 rightStick = Vector2.Normalize(currentState.ThumbSticks.Right);
                if ((currentState.ThumbSticks.Right.X >= 0f || currentState.ThumbSticks.Right.X <= 0f || currentState.ThumbSticks.Right.Y >= 0f || currentState.ThumbSticks.Right.Y <= 0f))
                {
                    playerPaddle1.rotationy = (float)Math.Acos(rightStick.Y);
                    if (currentState.ThumbSticks.Right.X > 0f)
                    {
                        playerPaddle1.rotationy = -playerPaddle1.rotationy;
                    }
                }
                if (currentState.ThumbSticks.Right.X == 0f)
                {
                    if (currentState.ThumbSticks.Right.Y == 0f)
                    {
                        playerPaddle1.rotationy = 0f;
                    }
                }
                if (currentState.ThumbSticks.Right.X > 0f || currentState.ThumbSticks.Right.X < 0f || currentState.ThumbSticks.Right.Y > 0f || currentState.ThumbSticks.Right.Y < 0f)
                {
                    // playerPaddle1 has its own plume, UpdateSmokePlume1, updated only while its
                    // stick is off centre.
                    UpdateSmokePlume1();
                }
                
            }
            // ring guy against computer
            if (whichplay == 3)
            {
                // Mode 3 reads a second pad, CurrentPlayer1. The limits are recomputed from
                // playerPaddle1's radius into the outer variables, while the step size still comes
                // from movementRate, which was set from playerPaddle's radius.
                GamePadState currentState1 = GamePad.GetState(CurrentPlayer1);

                float leftThumbstickY1 = currentState1.ThumbSticks.Left.Y;
                float leftThumbstickX1 = currentState1.ThumbSticks.Left.X;

                
                radius = playerPaddle1.Radius;
                topPlayingArea = hockeyTable.Position.Z +
                    (hockeyTable.Depth * -1 / 2) + radius * 2;
                bottomPlayingArea = hockeyTable.Position.Z +
                    hockeyTable.Depth / 2 - radius * 2;

                rightPlayingArea = hockeyTable.Position.X +
                    hockeyTable.Width / 2 - radius * 2;
                leftPlayingArea = hockeyTable.Position.X -
                    hockeyTable.Width / 2 + radius * 2;

                leftTestArea = playerPaddle1.Position.X + leftThumbstickX1 * movementRate;
                if (leftTestArea > rightPlayingArea)
                    leftTestArea = rightPlayingArea;
                if (leftTestArea < leftPlayingArea)
                    leftTestArea = leftPlayingArea;

                topTestArea = playerPaddle1.Position.Z - leftThumbstickY1 * movementRate;
                if (topTestArea > bottomPlayingArea)
                    topTestArea = bottomPlayingArea;
                if (topTestArea < topPlayingArea)
                    topTestArea = topPlayingArea;
                // Only playerPaddle1 is driven from the second pad in this mode. computerPaddle
                // and computerPaddle1 are still steered by DoComputerAI.
                playerPaddle1.TargetPosition = new Vector3(leftTestArea, 0, topTestArea);
            
                //animation
                Vector2 leftStick1 = Vector2.Normalize(currentState1.ThumbSticks.Left);
                if ((currentState1.ThumbSticks.Left.X >= 0f || currentState1.ThumbSticks.Left.X <= 0f || currentState1.ThumbSticks.Left.Y >= 0f || currentState1.ThumbSticks.Left.Y <= 0f))
                {
                    playerPaddle1.rotationy = (float)Math.Acos(leftStick1.Y);
                    if (currentState1.ThumbSticks.Left.X > 0f)
                    {
                        playerPaddle1.rotationy = -playerPaddle1.rotationy;
                    }
                }
                if (currentState1.ThumbSticks.Left.X == 0f)
                {
                    if (currentState1.ThumbSticks.Left.Y == 0f)
                    {
                        playerPaddle1.rotationy = 0f;
                    }
                }
                if (currentState1.ThumbSticks.Left.X > 0f || currentState1.ThumbSticks.Left.X < 0f || currentState1.ThumbSticks.Left.Y > 0f || currentState1.ThumbSticks.Left.Y < 0f)
                {
                    UpdateSmokePlume1();
                }
            }
            //ring vs ring
            if (whichplay == 2)
            {
                // Mode 2 first moves playerPaddle1 with the first pad's right stick, exactly as in
                // mode 1.
                float rightThumbstickY = currentState.ThumbSticks.Right.Y;
                float rightThumbstickX = currentState.ThumbSticks.Right.X;

                float movementRate1 = playerPaddle1.Radius;
                float radius1 = movementRate1;
                float topPlayingArea1 = hockeyTable.Position.Z +
                    (hockeyTable.Depth * -1 / 2) + radius1 * 2;
                float bottomPlayingArea1 = hockeyTable.Position.Z +
                    hockeyTable.Depth / 2 - radius1 * 2;

                float rightPlayingArea1 = hockeyTable.Position.X +
                    hockeyTable.Width / 2 - radius1 * 2;
                float leftPlayingArea1 = hockeyTable.Position.X -
                    hockeyTable.Width / 2 + radius1 * 2;

                float leftTestArea1 = playerPaddle1.Position.X + rightThumbstickX * movementRate1;
                if (leftTestArea1 > rightPlayingArea1)
                    leftTestArea1 = rightPlayingArea1;
                if (leftTestArea1 < leftPlayingArea1)
                    leftTestArea1 = leftPlayingArea1;

                float topTestArea1 = playerPaddle1.Position.Z - rightThumbstickY * movementRate1;
                if (topTestArea1 > bottomPlayingArea1)
                    topTestArea1 = bottomPlayingArea1;
                if (topTestArea1 < topPlayingArea1)
                    topTestArea1 = topPlayingArea1;
                playerPaddle1.TargetPosition = new Vector3(leftTestArea1, 0, topTestArea1);

                // animation
                Vector2 rightStick = Vector2.Normalize(currentState.ThumbSticks.Right);
                if ((currentState.ThumbSticks.Right.X >= 0f || currentState.ThumbSticks.Right.X <= 0f || currentState.ThumbSticks.Right.Y >= 0f || currentState.ThumbSticks.Right.Y <= 0f))
                {
                    playerPaddle1.rotationy = (float)Math.Acos(rightStick.Y);
                    if (currentState.ThumbSticks.Right.X > 0f)
                    {
                        playerPaddle1.rotationy = -playerPaddle1.rotationy;
                    }
                }
                if (currentState.ThumbSticks.Right.X == 0f)
                {
                    if (currentState.ThumbSticks.Right.Y == 0f)
                    {
                        playerPaddle1.rotationy = 0f;
                    }
                }
                if (currentState.ThumbSticks.Right.X > 0f || currentState.ThumbSticks.Right.X < 0f || currentState.ThumbSticks.Right.Y > 0f || currentState.ThumbSticks.Right.Y < 0f)
                {
                    UpdateSmokePlume1();
                }
                // then computer ring guy vs ring guy
                GamePadState currentState1 = GamePad.GetState(CurrentPlayer1);

                // The second pad's left stick drives computerPaddle and its right stick drives
                // computerPaddle1. In this mode both computer paddles are under human control, and
                // DoComputerAI skips them.
                float leftThumbstickY1 = currentState1.ThumbSticks.Left.Y;
                float leftThumbstickX1 = currentState1.ThumbSticks.Left.X;

                float movementRate2 = computerPaddle.Radius;
                radius = movementRate2;
                topPlayingArea = hockeyTable.Position.Z +
                    (hockeyTable.Depth * -1 / 2) + radius * 2;
                bottomPlayingArea = hockeyTable.Position.Z +
                    hockeyTable.Depth / 2 - radius * 2;

                rightPlayingArea = hockeyTable.Position.X +
                    hockeyTable.Width / 2 - radius * 2;
                leftPlayingArea = hockeyTable.Position.X -
                    hockeyTable.Width / 2 + radius * 2;

                // The limits here come from computerPaddle's radius, while the step size is
                // movementRate from playerPaddle.
                leftTestArea = computerPaddle.Position.X + leftThumbstickX1 * movementRate;
                if (leftTestArea > rightPlayingArea)
                    leftTestArea = rightPlayingArea;
                if (leftTestArea < leftPlayingArea)
                    leftTestArea = leftPlayingArea;

                topTestArea = computerPaddle.Position.Z - leftThumbstickY1 * movementRate;
                if (topTestArea > bottomPlayingArea)
                    topTestArea = bottomPlayingArea;
                if (topTestArea < topPlayingArea)
                    topTestArea = topPlayingArea;
                computerPaddle.TargetPosition = new Vector3(leftTestArea, 0, topTestArea);

                float rightThumbstickY1 = currentState1.ThumbSticks.Right.Y;
                float rightThumbstickX1 = currentState1.ThumbSticks.Right.X;

                float movementRate3 = computerPaddle1.Radius;
                float radius3 = movementRate3;
                float topPlayingArea3 = hockeyTable.Position.Z +
                    (hockeyTable.Depth * -1 / 2) + radius3 * 2;
                float bottomPlayingArea3 = hockeyTable.Position.Z +
                    hockeyTable.Depth / 2 - radius3 * 2;

                float rightPlayingArea3 = hockeyTable.Position.X +
                    hockeyTable.Width / 2 - radius3 * 2;
                float leftPlayingArea3 = hockeyTable.Position.X -
                    hockeyTable.Width / 2 + radius3 * 2;

                // computerPaddle1 uses its own radius for both its step and its limits, kept in
                // the separate "3" variables.
                float leftTestArea3 = computerPaddle1.Position.X + rightThumbstickX1 * movementRate3;
                if (leftTestArea3 > rightPlayingArea3)
                    leftTestArea3 = rightPlayingArea3;
                if (leftTestArea3 < leftPlayingArea3)
                    leftTestArea3 = leftPlayingArea3;

                float topTestArea3 = computerPaddle1.Position.Z - rightThumbstickY1 * movementRate3;
                if (topTestArea3 > bottomPlayingArea3)
                    topTestArea3 = bottomPlayingArea3;
                if (topTestArea3 < topPlayingArea3)
                    topTestArea3 = topPlayingArea3;
                computerPaddle1.TargetPosition = new Vector3(leftTestArea3, 0, topTestArea3);
            
                //animation
                Vector2 leftStick1 = Vector2.Normalize(currentState1.ThumbSticks.Left);
                if ((currentState1.ThumbSticks.Left.X >= 0f || currentState1.ThumbSticks.Left.X <= 0f || currentState1.ThumbSticks.Left.Y >= 0f || currentState1.ThumbSticks.Left.Y <= 0f))
                {
                    computerPaddle.rotationy = (float)Math.Acos(leftStick1.Y);
                    if (currentState1.ThumbSticks.Left.X > 0f)
                    {
                        computerPaddle.rotationy = -computerPaddle.rotationy;
                    }
                }
                if (currentState1.ThumbSticks.Left.X == 0f)
                {
                    if (currentState1.ThumbSticks.Left.Y == 0f)
                    {
                        // A centred stick sets the computer paddle's angle to 3.1 rather than the
                        // 0 used for the player paddles.
                        computerPaddle.rotationy = 3.1f;
                    }
                }
                if (currentState1.ThumbSticks.Left.X > 0f || currentState1.ThumbSticks.Left.X < 0f || currentState1.ThumbSticks.Left.Y > 0f || currentState1.ThumbSticks.Left.Y < 0f)
                {
                    UpdateSmokePlume2();
                }
                //animation
                Vector2 rightStick1 = Vector2.Normalize(currentState1.ThumbSticks.Right);
                if ((currentState1.ThumbSticks.Right.X >= 0f || currentState1.ThumbSticks.Right.X <= 0f || currentState1.ThumbSticks.Right.Y >= 0f || currentState1.ThumbSticks.Right.Y <= 0f))
                {
                    computerPaddle1.rotationy = (float)Math.Acos(rightStick1.Y);
                    if (currentState1.ThumbSticks.Right.X > 0f)
                    {
                        computerPaddle1.rotationy = -computerPaddle1.rotationy;
                    }
                }
                if (currentState1.ThumbSticks.Right.X == 0f)
                {
                    if (currentState1.ThumbSticks.Right.Y == 0f)
                    {
                        // computerPaddle1 gets the same 3.1 rest angle when the second pad's right
                        // stick is centred.
                        computerPaddle1.rotationy = 3.1f;
                    }
                }
                if (currentState1.ThumbSticks.Right.X > 0f || currentState1.ThumbSticks.Right.X < 0f || currentState1.ThumbSticks.Right.Y > 0f || currentState1.ThumbSticks.Right.Y < 0f)
                {
                    UpdateSmokePlume3();
                }
            }

            
        }

        #endregion

        #region Computer AI
        /// <summary>
        /// Turns computerPaddle toward facePosition by at most turnSpeed radians per call. Atan2 of
        /// the Z offset and the negated X offset gives the desired angle, and the gap to the
        /// current angle is wrapped into -pi to pi and clamped. The new angle is wrapped again and
        /// then has 1.5 added, so the stored value is offset and can lie outside -pi to pi. For
        /// example, current 0, desired 2 and turnSpeed 0.5 give 0.5 + 1.5 = 2.0.
        /// </summary>
        public void TurnToFace(Vector3 facePosition, float turnSpeed)
        {
            // Turn to face the face position.
            float x = facePosition.X - computerPaddle.Position.X;
            float z = facePosition.Z - computerPaddle.Position.Z;
            float desiredAngle = (float)Math.Atan2(z, -x);
            float difference = WrapAngle(desiredAngle - computerPaddle.rotationy);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);
            computerPaddle.rotationy = WrapAngle(computerPaddle.rotationy +
                difference) + 1.5f;
        }

        /// <summary>
        /// Same computation as TurnToFace, applied to computerPaddle1's position and angle.
        /// </summary>
        public void TurnToFace1(Vector3 facePosition, float turnSpeed)
        {
            // Turn to face the face position.
            float x = facePosition.X - computerPaddle1.Position.X;
            float z = facePosition.Z - computerPaddle1.Position.Z;
            float desiredAngle = (float)Math.Atan2(z, -x);
            float difference = WrapAngle(desiredAngle - computerPaddle1.rotationy);

            difference = MathHelper.Clamp(difference, -turnSpeed, turnSpeed);
            computerPaddle1.rotationy = WrapAngle(computerPaddle1.rotationy +
                difference) + 1.5f;
        }

        /// <summary>
        /// Brings an angle into the range -pi to pi by adding or subtracting whole turns, and
        /// leaves exactly ±pi unchanged. For example, 4 becomes 4 - 2pi, about -2.28. A large input
        /// loops once per turn, and NaN fails both tests and comes back unchanged.
        /// </summary>
        public static float WrapAngle(float radians)
        {
            while (radians < -MathHelper.Pi)
            {
                radians += MathHelper.TwoPi;
            }
            while (radians > MathHelper.Pi)
            {
                radians -= MathHelper.TwoPi;
            }
            return radians;
        }

        /// <summary>
        /// Picks targets for both computer paddles, except in mode 2, where HandleInput drives them
        /// from the second pad. Both targets are clamped before they are assigned, and both paddles
        /// are turned toward the puck on every call.
        /// </summary>
        private void DoComputerAI()
        {
            if (whichplay != 2)
            {
                Vector3 followPosition;
                // Outside Z -50 to 150 the paddle goes home, and strictly inside that range it
                // follows the puck. When Z is exactly -50, 150 or 0, it picks the left, right or
                // home point by the puck's X. For example, a puck at Z 0 left of
                // computerLeftPosition sends the paddle to computerLeftPosition.
                if (puck.Position.Z < -50f || puck.Position.Z > 150)
                
                followPosition = computerHomePosition;
                else
                    if (puck.Position.Z > -50f && puck.Position.Z < 150 && puck.Position.Z != 0)
                        followPosition = puck.Position;
                    else
                        if (puck.Position.X < computerLeftPosition.X)
                            followPosition = computerLeftPosition;
                        else
                            if (puck.Position.X > computerRightPosition.X)
                                followPosition = computerRightPosition;
                            else
                                followPosition = computerHomePosition;

                // With computerSelect 6 or more and an active ring, the ring replaces the target
                // while its Z is between 10 and 150. At 14 the lower bound widens to -50.
                if (computerSelect >= 6  && ringactive == true)
                {
                    if (this.Ring.Position.Z < 150f && this.Ring.Position.Z > 10f)
                        followPosition = this.Ring.Position;
                    if (this.computerSelect == 14 && this.Ring.Position.Z < 150f && this.Ring.Position.Z > -50)
                    {
                        followPosition = this.Ring.Position;
                    }
                }

                
                // The clamp keeps the target two paddle radii inside each table edge, the same
                // margin HandleInput uses.
                float radius = computerPaddle.Radius;
                float rightPlayingArea = hockeyTable.Position.X +
                    hockeyTable.Width / 2 - radius * 2;
                float leftPlayingArea = hockeyTable.Position.X -
                    hockeyTable.Width / 2 + radius * 2;
                float topPlayingArea = hockeyTable.Position.Z +
                    (hockeyTable.Depth * -1 / 2) + radius * 2;
                float bottomPlayingArea = hockeyTable.Position.Z +
                    hockeyTable.Depth / 2 - radius * 2;

                if (followPosition.X > rightPlayingArea)
                    followPosition.X = rightPlayingArea;
                else
                    if (followPosition.X < leftPlayingArea)
                        followPosition.X = leftPlayingArea;
                if (followPosition.Z > bottomPlayingArea)
                    followPosition.Z = bottomPlayingArea;
                else
                    if (followPosition.Z < topPlayingArea)
                        followPosition.Z = topPlayingArea;

                computerPaddle.TargetPosition = followPosition;
                
                
                
                // Each paddle's MaxVelocity is reused as its turn limit in radians per call, and
                // both face the puck whatever their targets.
                TurnToFace(puck.Position, computerPaddle.MaxVelocity);
                TurnToFace1(puck.Position, computerPaddle1.MaxVelocity);
                
                
                Vector3 followPosition1;
                // computerPaddle1 stays home while the puck's Z is above -150. Below that it
                // follows the puck only if the puck lies between it and Z -150 in depth, and
                // otherwise it picks the left, right or home point by X.
                if (puck.Position.Z > -150f)
                    followPosition1 = computerHomePosition1;
                else
                    if (puck.Position.Z < -150f && puck.Position.Z > computerPaddle1.Position.Z)
                        followPosition1 = puck.Position;
                    else
                        if (puck.Position.X < computerLeftPosition1.X)
                            followPosition1 = computerLeftPosition1;
                        else
                            if (puck.Position.X > computerRightPosition1.X)
                                followPosition1 = computerRightPosition1;
                            else
                                followPosition1 = computerHomePosition1;

                // computerPaddle1 is clamped to fixed bounds, X ±150 and Z ±230, rather than
                // bounds derived from the table and its radius.
                float rightPlayingArea1 = 150f;
                float leftPlayingArea1 = -150f;
                float topPlayingArea1 = -230f;
                float bottomPlayingArea1 = 230f;
                
                if (followPosition1.X > rightPlayingArea1)
                    followPosition1.X = rightPlayingArea1;
                else
                    if (followPosition1.X < leftPlayingArea1)
                        followPosition1.X = leftPlayingArea1;
                if (followPosition1.Z > bottomPlayingArea1)
                    followPosition1.Z = bottomPlayingArea1;
                else
                    if (followPosition1.Z < topPlayingArea1)
                        followPosition1.Z = topPlayingArea1;

                // Only the target is set here. Moving the paddle toward TargetPosition is left to
                // the paddle object, as it is for the other paddles.
                computerPaddle1.TargetPosition = followPosition1;
            }
        }
        #endregion
    }
}
