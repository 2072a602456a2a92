/*
 * Moves the player's CharacterController each frame from keyboard axes and buttons or from up to
 * two touches, and owns the pause toggle. Update first turns touches into walk or jump modes and a
 * -1/0/1 move value. It then builds a velocity: ground speed and jump choice while grounded or on
 * a moving platform, air steering otherwise, then gravity or the platform's vertical drag, and
 * finally Move. Static flags shared with other scripts (cancontrol, canJump, drag, deadRecover,
 * stop) lock control, carry or freeze the player. OnControllerColliderHit sets spring and platform
 * flags that the next Update consumes, and both OnGUI's button and Fire3 call gamePause.
 */
using UnityEngine;

[System.Serializable]
public class playerControls : MonoBehaviour{
    /// <summary>
    /// Only customSkin's font sizes are scaled in OnGUI; the pause button itself is drawn with
    /// pauseSkin.
    /// </summary>
    public GUISkin customSkin;
    public GUISkin pauseSkin;
    /// <summary>
    /// When false, Update ignores movement and jump input and zeroes horizontal speed while gravity
    /// still applies; it also hides the pause button and blocks the Fire3 pause key.
    /// </summary>
    [System.NonSerialized]
    public static bool cancontrol=true;
    /// <summary>
    /// Gates keyboard and touch jumps; spring bounces do not check it.
    /// </summary>
    [System.NonSerialized]
    public static bool canJump=true;
    /// <summary>
    /// Overwritten with the player's height on every grounded or platform frame while control is
    /// on.
    /// </summary>
    [System.NonSerialized]
    public static float startPos=20;
    /// <summary>
    /// While set, velocity and drag are zeroed after each Move; with control off, each frame then
    /// moves only by one frame of gravity, about 20 * (1/60)^2 ≈ 0.0056 units at 60 fps.
    /// </summary>
    [System.NonSerialized]
    public static bool deadRecover;
    /// <summary>
    /// Platform carry velocity; this class only zeroes it, so non-zero values come from outside. A
    /// non-zero y makes Update follow drag.y instead of applying gravity.
    /// </summary>
    [System.NonSerialized]
    public static Vector3 drag=Vector3.zero;
    /// <summary>
    /// One-shot request: the next Update zeroes the velocity after moving and clears the flag.
    /// </summary>
    [System.NonSerialized]
    public static bool stop;

    /// <summary>
    /// Reference layout size; Update divides the real screen size by it, so 1920x1080 gives scales
    /// of 2.
    /// </summary>
    public float m_fScreenWidth = 960;
    public float m_fScreenHeight = 540;
    public float m_fScaleWidth;
    public float m_fScaleHeight;

    /// <summary>
    /// Scales the -1..1 input into units per second on the ground, and in the air unless Fire1 is
    /// held or a run jump is active.
    /// </summary>
    public float walkSpeed = 1.5f;
    public float runSpeed = 2;
    /// <summary>
    /// Taken off the upward speed once when the jump is released in the air, which shortens the
    /// jump.
    /// </summary>
    public float fallSpeed = 1;
    public float walkJump = 9;
    public float runJump = 9;
    /// <summary>
    /// Units per second squared removed from velocity.y whenever drag.y is 0.
    /// </summary>
    public float gravity = 20;
    /// <summary>
    /// 1 after moving right, 0 after moving left, unchanged while standing still.
    /// </summary>
    public int moveDirection = 1;

    public AudioClip soundJump;

    private float soundRate;
    private float soundDelay;
    /// <summary>
    /// Kept across frames so vertical speed builds up under gravity.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
    /// <summary>
    /// Set by a walking jump and cleared on landing; in the air it makes steering use walkSpeed
    /// plus drag.x.
    /// </summary>
    public bool jumpEnable;
    /// <summary>
    /// Same for run jumps and springs with runSpeed; checked after jumpEnable, so it wins if both
    /// are set.
    /// </summary>
    private bool runJumpEnable;
    private float afterHitForceDown = 2;
    public bool spring;
    public bool spring_low;

    /// <summary>
    /// Set at the end of Update while drag.y is non-zero, so the next frame counts as grounded on a
    /// vertically moving platform.
    /// </summary>
    private bool chkmoveLand;

    /// <summary>
    /// Screen position where the current walk touch began; direction is the offset from it.
    /// </summary>
    public Vector2 sPos;
    public Vector2 direction;

    private bool touchJumpDown;
    private bool touchJumpUp;
    private bool touching;

    /// <summary>
    /// Horizontal touch input, always -1, 0 or 1.
    /// </summary>
    private int touchMove;
    /// <summary>
    /// First touch: 0 none, 1 walk, 2 jump.
    /// </summary>
    private int touchMode1;
    /// <summary>
    /// Second touch: 0 none, 3 walk, 4 jump.
    /// </summary>
    private int touchMode2;
    /// <summary>
    /// Resuming finds the spawned copy by the name pause(Clone), so this prefab must be named
    /// pause.
    /// </summary>
    public GameObject pauseUI;

    public Animator anim;
    public int thisTimeHigh;

    /// <summary>
    /// Starts unpaused and caches the Animator that Update and LateUpdate use.
    /// </summary>
    public virtual void Start() {
        gameConfig.pauseMode = false;
        this.anim = (Animator)this.GetComponent("Animator");
    }

    public virtual void OnGUI() {
        GUI.skin = this.customSkin;
        // Fonts scale with screen width: 30 at 960 px wide, 60 at 1920.
        GUI.skin.button.fontSize = (int)Mathf.Round(((float)30 * this.m_fScaleWidth));
        GUI.skin.label.fontSize = (int)Mathf.Round(((float)30 * this.m_fScaleWidth));
        GUI.skin = this.pauseSkin;
        // The 40x40 button sits at (880, 28) in the 960x540 layout; by short-circuit it is not
        // drawn at all while control is off, while paused, or in the listed scenes.
        if(playerControls.cancontrol && !gameConfig.pauseMode && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "stage15" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "title2" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world1" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world2" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "world3" && GUI.Button(new Rect(((float)880 * this.m_fScaleWidth), ((float)28 * this.m_fScaleHeight), ((float)40 * this.m_fScaleWidth), ((float)40 * this.m_fScaleHeight)), "")) {
            this.gamePause();
        }
    }

    /// <summary>
    /// dieDisk is true while preDead, then reset once dead is set; if both are set, the later false
    /// wins.
    /// </summary>
    public virtual void LateUpdate() {
        if(playerconfig.preDead) {
            this.anim.SetBool("dieDisk", playerconfig.preDead);
        }
        if(playerconfig.dead) {
            this.anim.SetBool("dieDisk", false);
        }
    }

    /// <summary>
    /// Steps run in a fixed order: touch decoding, velocity building, gravity, Move, then resets
    /// that act on the stored velocity for the next frame.
    /// </summary>
    public virtual void Update() {
        float x;
        Vector3 position;
        CharacterController controller;
        Touch touch;
        Touch touch1;
        TouchPhase touchPhase;
        TouchPhase touchPhase1;
        TouchPhase touchPhase2;
        TouchPhase touchPhase3;
        // Recomputed every frame so OnGUI follows resolution changes; 1280 wide gives 1280/960 ≈
        // 1.33.
        this.m_fScaleWidth = Mathf.Round(((float)Screen.width)) / this.m_fScreenWidth;
        this.m_fScaleHeight = Mathf.Round(((float)Screen.height)) / this.m_fScreenHeight;
        // Any other depth, including the -5 set by playerconfig's deadAnimation, is snapped back
        // to -0.1 on the next frame.
        if(((Component)this).transform.position.z != -0.1f) {
            x = -0.1f;
            position = ((Component)this).transform.position;
            position.z = x;
            ((Component)this).transform.position = position;
        }
        controller = (CharacterController)((Component)this).GetComponent(typeof(CharacterController));
        if(Input.touchCount > 0) {
            touch = Input.GetTouch(0);
            touch1 = default(Touch);
            if(Input.touchCount > 1) {
                touch1 = Input.GetTouch(1);
            }
            //touch
            if(touch.position.x < ((Screen.width) / 2)) {
                this.touchMode1 = 1;
            } else if(touch.position.x > ((Screen.width) / 2)) {
                if(touch.position.y < ((float)Screen.height - Screen.height / 5)) {
                    this.touchMode1 = 2;
                }
            }
            //touch1
            if(Input.touchCount > 1) {
                if(touch1.position.x < ((Screen.width) / 2)) {
                    this.touchMode2 = 3;
                } else if(touch1.position.x > ((Screen.width) / 2)) {
                    if(touch1.position.y < ((float)Screen.height - Screen.height / 5)) {
                        this.touchMode2 = 4;
                    }
                }
            }
            //walk left || right
            if(this.touchMode1 == 1) {
                touchPhase = touch.phase;
                if(touchPhase == TouchPhase.Began) {
                    this.sPos = touch.position;
                    UnityEngine.MonoBehaviour.print("touch0 = walk");
                } else if(touchPhase == TouchPhase.Moved) {
                    this.direction = touch.position - this.sPos;
                    if(this.sPos.x < ((Screen.width) / 2)) {
                        if(this.direction.x > 5) {
                            // Drag distance becomes a move value with a dead zone: 8 px gives
                            // (int)(4 - 2.5) = 1, 6 px gives (int)0.5 = 0, -8 px gives (int)(-1.5)
                            // = -1. The cast truncates toward zero, so 7 px or more either way
                            // counts. A touch begun outside the left half keeps the old value.
                            this.touchMove = (int)(this.direction.x / 2 - 2.5f);
                        } else if(this.direction.x < -5) {
                            this.touchMove = (int)(this.direction.x / 2 + 2.5f);
                        } else {
                            this.touchMove = (int)(0);
                        }
                    }
                    // Long drags give larger integers (40 px gives 17), hence the clamp.
                    if(this.touchMove >= 1) {
                        this.touchMove = (int)(1);
                    } else if(this.touchMove <= -1) {
                        this.touchMove = (int)(-1);
                    }
                } else if(touchPhase == TouchPhase.Ended) {
                    this.touchMove = (int)(0);
                    this.touchMode1 = (int)(0);
                }

                //touch = jump
            } else if(this.touchMode1 == 2) {
                touchPhase1 = touch.phase;
                if(touchPhase1 == TouchPhase.Began) {
                    this.touchJumpDown = true;
                    this.touching = true;
                    UnityEngine.MonoBehaviour.print("touch0 = jump");
                } else if(touchPhase1 == TouchPhase.Ended) {
                    this.touchJumpDown = false;
                    this.touching = false;
                    this.touchMode1 = (int)(0);
                    this.touchJumpUp = true;
                }
            }
            //touch1 = walk left || right
            if(this.touchMode2 == 3 && this.touchMode1 != 1) {
                touchPhase2 = touch1.phase;
                if(touchPhase2 == TouchPhase.Began) {
                    this.sPos = touch1.position;
                    UnityEngine.MonoBehaviour.print("touch1 = walk");
                } else if(touchPhase2 == TouchPhase.Moved) {
                    this.direction = touch1.position - this.sPos;
                    if(this.sPos.x < ((Screen.width) / 2)) {
                        if(this.direction.x > 5) {
                            this.touchMove = (int)(this.direction.x / 2 - 2.5f);
                        } else if(this.direction.x < -5) {
                            this.touchMove = (int)(this.direction.x / 2 + 2.5f);
                        } else {
                            this.touchMove = (int)(0);
                        }
                    }
                    if(this.touchMove >= 1) {
                        this.touchMove = (int)(1);
                    } else if(this.touchMove <= -1) {
                        this.touchMove = (int)(-1);
                    }
                } else if(touchPhase2 == TouchPhase.Ended) {
                    this.touchMove = (int)(0);
                    this.touchMode2 = (int)(0);
                }
                //touch1 = jump
            } else if(this.touchMode2 == 4) {
                touchPhase3 = touch1.phase;
                if(touchPhase3 == TouchPhase.Began) {
                    this.touchJumpDown = true;
                    this.touching = true;
                    UnityEngine.MonoBehaviour.print("touch1 = jump");
                } else if(touchPhase3 == TouchPhase.Ended) {
                    this.touchJumpDown = false;
                    this.touching = false;
                    this.touchJumpUp = true;
                    this.touchMode2 = (int)(0);
                }
            }
        }
        // Once no fingers remain, any mode still set is cleared so the next touch starts fresh.
        if(Input.touchCount == 0 && this.touchMode1 != 0 || Input.touchCount == 0 && this.touchMode2 != 0) {
            this.touchMode1 = (int)(0);
            this.touchMode2 = (int)(0);
        }
        if(playerControls.cancontrol) {
            // chkmoveLand lets a frame on a vertically moving platform count as grounded even when
            // isGrounded is false.
            if(controller.isGrounded || this.chkmoveLand) {
                this.jumpEnable = false;
                this.runJumpEnable = false;
                this.touchJumpUp = false;
                playerControls.startPos = ((Component)this).transform.position.y;
                // Replacing velocity drops last frame's fall speed, so y starts at 0 each grounded
                // frame.
                this.velocity = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
                if(Input.touchCount > 0) {
                    this.velocity = new Vector3((int)(this.touchMove), 0, 0);
                }
                this.anim.SetBool("jump", false);
                // Both directions use walkSpeed; runSpeed only applies in the air.
                if(this.velocity.x > 0) {
                    this.velocity *= this.walkSpeed;
                }
                if(this.velocity.x < 0) {
                    this.velocity *= this.walkSpeed;
                }
                // Drag is added after scaling, so it is not multiplied: input 1 with drag.x 0.5
                // gives 2.0 at walkSpeed 1.5.
                this.velocity += playerControls.drag;
                if(this.velocity.x > 0) {
                    // Taken after drag, so a platform moving right sets 1 even with no input.
                    this.moveDirection = (int)1;
                }
                if(this.velocity.x < 0) {
                    this.moveDirection = (int)0;
                }
                // Walking jump: Jump without Fire1, or with Fire1 while standing still. A touch
                // jump while standing still also counts. canJump gates both.
                if(playerControls.canJump && (Input.GetButtonDown("Jump") && (!Input.GetButton("Fire1") || Input.GetButton("Fire1") && this.velocity.x == 0) || this.touchJumpDown && this.velocity.x == 0)) {
                    // drag.y is zeroed so the gravity branch runs instead of y snapping back to
                    // the platform's speed.
                    playerControls.drag.y = 0;
                    moveLand.chk = false;
                    this.velocity.y = this.walkJump;
                    ((Component)this).GetComponent<AudioSource>().PlayOneShot(this.soundJump, 1);
                    this.jumpEnable = true;
                    this.anim.SetBool("jump", true);
                }
                // velocity.x here includes drag, so riding a moving platform counts as moving and
                // picks this run jump.
                if(playerControls.canJump && (Input.GetButtonDown("Jump") && Input.GetButton("Fire1") && this.velocity.x != 0 || this.touchJumpDown && this.velocity.x != 0)) {
                    playerControls.drag.y = 0;
                    this.velocity.y = this.runJump;
                    moveLand.chk = false;
                    ((Component)this).GetComponent<AudioSource>().PlayOneShot(this.soundJump, 1);
                    this.runJumpEnable = true;
                    this.anim.SetBool("jump", true);
                }
                // Springs come from the collision flag and play no sound; runJump * 2 is 18 with
                // the default 9. Clearing the flag makes one contact give one bounce.
                if(this.spring) {
                    playerControls.drag.y = 0;
                    this.velocity.y = this.runJump * 2;
                    moveLand.chk = false;
                    this.runJumpEnable = true;
                    this.spring = false;
                }
                if(this.spring_low) {
                    playerControls.drag.y = 0;
                    // 9 * 1.2 = 10.8 with the default runJump.
                    this.velocity.y = this.runJump * 1.2f;
                    moveLand.chk = false;
                    this.runJumpEnable = true;
                    this.spring_low = false;
                }
            }
            // Also runs on platform frames where isGrounded is false, after the grounded block.
            // Fire1 picks runSpeed, else walkSpeed; the jump flags below then override with their
            // own speed plus drag.x.
            if(!controller.isGrounded) {
                if(Input.GetButton("Fire1")) {
                    this.velocity.x = Input.GetAxis("Horizontal");
                    if(Input.touchCount > 0) {
                        this.velocity.x = (int)(this.touchMove);
                    }
                    this.velocity.x = this.velocity.x * this.runSpeed;
                } else {
                    this.velocity.x = Input.GetAxis("Horizontal");
                    if(Input.touchCount > 0) {
                        this.velocity.x = (int)(this.touchMove);
                    }
                    this.velocity.x = this.velocity.x * this.walkSpeed;
                }
                // Releasing the jump key, or a touch that set touchJumpUp and freed its mode,
                // takes fallSpeed off once: an upward 6 becomes 5.
                if(Input.GetButtonUp("Jump") || this.touchMode1 == 0 && this.touchJumpUp || this.touchMode2 == 0 && this.touchJumpUp) {
                    this.velocity.y = this.velocity.y - this.fallSpeed;
                    this.touchJumpUp = false;
                }
                if(this.jumpEnable) {
                    this.velocity.x = Input.GetAxis("Horizontal");
                    if(Input.touchCount > 0) {
                        this.velocity.x = (int)(this.touchMove);
                    }
                    this.velocity.x = this.velocity.x * this.walkSpeed;
                    this.velocity.x = this.velocity.x + playerControls.drag.x;
                }
                if(this.runJumpEnable) {
                    this.velocity.x = Input.GetAxis("Horizontal");
                    if(Input.touchCount > 0) {
                        this.velocity.x = (int)(this.touchMove);
                    }
                    this.velocity.x = this.velocity.x * this.runSpeed;
                    this.velocity.x = this.velocity.x + playerControls.drag.x;
                }
            }
            // Only an exact Above flag, a ceiling hit with no other contact, replaces upward speed
            // with -2 so the player drops away at once.
            if(controller.collisionFlags == CollisionFlags.Above) {
                this.velocity.y = 0;
                this.velocity.y = this.velocity.y - this.afterHitForceDown;
            }
        } else {
            this.velocity.x = 0;
        }
        // Free fall: at 60 fps gravity 20 removes about 0.33 per frame, so a 9 jump peaks after
        // about 27 frames; the fall is capped at -35.
        if(playerControls.drag.y == 0) {
            this.chkmoveLand = false;
            this.velocity.y = this.velocity.y - this.gravity * Time.deltaTime;
            if(this.velocity.y < -35) {
                this.velocity.y = (int)(-35);
            }
        } else {
            this.chkmoveLand = true;
            this.velocity.y = (float)playerControls.drag.y;
        }
        // Velocity is per second; with timeScale 0 while paused, deltaTime is 0 and nothing moves.
        controller.Move(this.velocity * Time.deltaTime);
        if(playerControls.deadRecover) {
            this.velocity.x = 0;
            this.velocity.y = 0;
            playerControls.drag = Vector3.zero;
        }
        if(playerControls.stop) {
            this.velocity.x = 0;
            this.velocity.y = 0;
            playerControls.stop = false;
        }

        // Makes a touch jump a one-frame press like GetButtonDown.
        if(this.touchJumpDown && this.touchMode1 != 0 || this.touchJumpDown && this.touchMode2 != 0) {
            this.touchJumpDown = false;
        }
        if(Input.GetButtonDown("Fire3") && playerControls.cancontrol) {
            // Control is locked only by a press that pauses; one that resumes leaves it on.
            playerControls.cancontrol = gameConfig.pauseMode;
            this.gamePause();
        }
        // Restarts the camera's music whenever it has stopped and the game is not paused.
        if(!((Component)Camera.main).GetComponent<AudioSource>().isPlaying && !gameConfig.pauseMode) {
            ((Component)Camera.main).GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Pausing sets timeScale 0, which also halts deltaTime-based movement and WaitForSeconds
    /// coroutines.
    /// </summary>
    public virtual void gamePause() {
        if(!gameConfig.pauseMode) {
            gameConfig.pauseMode = true;
            ((Component)Camera.main).GetComponent<AudioSource>().Pause();
            Time.timeScale = 0;
        } else {
            gameConfig.pauseMode = false;
            ((Component)Camera.main).GetComponent<AudioSource>().Play();
            Time.timeScale = 1;
        }
        if(gameConfig.pauseMode) {
            Instantiate(this.pauseUI, ((Component)this).transform.position, ((Component)this).transform.rotation);
        } else {
            Destroy((UnityEngine.Object)GameObject.Find("pause(Clone)"));
        }
    }

    public virtual void OnControllerColliderHit(ControllerColliderHit hit) {
        // Any other contact, ground or wall, clears drag, so carrying stops once the player
        // touches something that is not a platform.
        if(hit.gameObject.tag != "moveLand") {
            playerControls.drag = Vector3.zero;
        }
        if(hit.gameObject.tag == "moveLand") {
            moveLand.chk = true;
        }
        if(hit.gameObject.tag == "spring") {
            this.spring = true;
        }
        if(hit.gameObject.tag == "spring_low") {
            this.spring_low = true;
        }
    }

    public virtual void Main() {
    }
}
