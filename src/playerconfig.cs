/*
 * Handles the player's life cycle: trigger contacts sorted by tag set checkpoints, collect pickups
 * and start deadAnimation on hazards. deadAnimation lowers hp and, below 0, fades out and sets
 * dead; Update then calls createnew to respawn at savePoint, or gameover when no lives remain.
 * Static flags link it to playerControls: cancontrol is off during death and on again after,
 * deadRecover freezes motion, and preDead and dead drive the death animation. LoadDate runs at
 * Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playerconfig : MonoBehaviour{
    public Vector2 savePoint;
    public Transform startPoint;
    public AudioClip soundDead;
    public AudioClip soundCoin;
    public AudioClip sound1UP;


    /// <summary>
    /// While set, enemy, bomb, boss and yanjiang contacts are ignored; killbox is not.
    /// </summary>
    [System.NonSerialized]
    public static bool superTime;
    /// <summary>
    /// Reset to 0 at checkpoints; each deadAnimation lowers it and below 0 is death, so at 0 one
    /// hit is fatal.
    /// </summary>
    [System.NonSerialized]
    public static int hp;
    [System.NonSerialized]
    public static bool dead;
    [System.NonSerialized]
    public static bool preDead;
    [System.NonSerialized]
    public static bool timeover;

    public GameObject obj;
    public GameObject gameoverUI;

    public virtual void Start() {
        ((Component)this).gameObject.GetComponent("gameConfig");
        LoadDate();
    }

    /// <summary>
    /// On the first game the saved start point is read from PlayerPrefs (missing keys read as 0)
    /// and the player is placed there. Later loads place the player at startPoint and save that
    /// position.
    /// </summary>
    public virtual void LoadDate() {
        if(!gameConfig.firstGame) {
            int startPointX;
            Vector3 startPointPos;
            startPointX = PlayerPrefs.GetInt("startPointX");
            startPointPos = startPoint.position;
            startPointPos.x = startPointX;
            startPoint.position = startPointPos;
            int startPointY;
            startPointY = PlayerPrefs.GetInt("startPointY");
            startPointPos = startPoint.position;
            startPointPos.y = startPointY;
            startPoint.position = startPointPos;
            gameConfig.firstGame = true;
            ((Component)this).transform.position = startPoint.position;
        } else {
            if(((Object)startPoint != (UnityEngine.Object)null)) {
                ((Component)this).transform.position = startPoint.position;
                saveAll();
            }
        }
    }

    /// <summary>
    /// x is rounded by adding 0.5 before truncating (12.6 gives 13), y is only truncated (3.9 gives
    /// 3).
    /// </summary>
    public virtual void saveAll() {
        PlayerPrefs.SetInt("startPointX", ((int)(((Component)this).transform.position.x + 0.5f)));
        PlayerPrefs.SetInt("startPointY", ((int)((Component)this).transform.position.y));
        PlayerPrefs.SetString("startSences", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("startPlayer", gameConfig.player);
        PlayerPrefs.SetInt("startJiong", gameConfig.jiongBi);
    }

    public virtual void Update() {
        // createnew clears dead before its first yield, so one respawn starts per death.
        if(dead) {
            // With no lives left, gameover shows its UI and still respawns, leaving control off.
            if(gameConfig.player <= 0) {
                gameover();
            } else {
                StartCoroutine(createnew());
            }
        }
        // One-shot requests, each applied and then cleared.
        if(timeover) {
            StartCoroutine(deadAnimation());
            timeover = false;
        }
        if(gameConfig.continueMode) {
            playerControls.cancontrol = true;
            gameConfig.continueMode = false;
        }
        if(gameConfig.playerControlFalse) {
            playerControls.cancontrol = false;
            gameConfig.playerControlFalse = false;
        }
    }

    public virtual void OnTriggerEnter(Collider other) {
        Color color;
        Vector3 position;
        float y;
        // Sets the respawn position and resets hp and gameConfig.superTotal.
        if(((Component)other).tag == "startpoint") {
            this.savePoint = new Vector2(((Component)other).transform.position.x, ((Component)other).transform.position.y);
            gameConfig.superTotal = 0;
            hp = 0;
        }
        // Zeroing green and blue leaves only the red channel; retagging as oldsave makes the point
        // fire once.
        if(((Component)other).tag == "savepoint") {
            color = ((Component)other).GetComponent<Renderer>().material.color;
            color.g = 0;
            ((Component)other).GetComponent<Renderer>().material.color = color;
            color = ((Component)other).GetComponent<Renderer>().material.color;
            color.b = 0;
            ((Component)other).GetComponent<Renderer>().material.color = color;
            ((Component)other).tag = (string)"oldsave";
            this.savePoint = new Vector2(((Component)other).transform.position.x, ((Component)other).transform.position.y);
            hp = 0;
        }
        if(((Component)other).tag == "killbox") {
            // Forcing -1 means deadAnimation drops hp to -2, fatal whatever hp was; the camera
            // shake is stopped 0.05 s later by deadAnimation.
            hp = -1;
            cameraSmooth2D.cameraShake = true;
            StartCoroutine(deadAnimation());
        }
        if(((Component)other).tag == "jiongbi") {
            // Destroying the pickup makes each one count once.
            gameConfig.jiongBi += 1;
            ((Component)this).GetComponent<AudioSource>().clip = soundCoin;
            ((Component)this).GetComponent<AudioSource>().Play();
            Destroy((UnityEngine.Object)((Component)other).gameObject);
        }
        if(((Component)other).tag == "1up") {
            gameConfig.player += 1;
            ((Component)this).GetComponent<AudioSource>().clip = sound1UP;
            ((Component)this).GetComponent<AudioSource>().Play();
            Destroy((UnityEngine.Object)((Component)other).gameObject);
        }
        if(((Component)other).tag == "light") {
            lightapper.lightDark = false;
            position = ((Component)other).transform.position;
            position.x = 780;
            ((Component)other).transform.position = position;
            position = ((Component)other).transform.position;
            position.y = -30;
            ((Component)other).transform.position = position;
        }
        // deadAnimation sets superTime before its first yield, so further contacts in the same
        // frame are ignored.
        if(((Component)other).tag == "enemy" && !superTime || ((Component)other).tag == "enemyHit" && !superTime || ((Component)other).tag == "bomb" && !superTime || ((Component)other).tag == "boss" && !superTime) {
            y = ((Component)other).transform.position.y + 0.5f;
            position = ((Component)other).transform.position;
            position.y = y;
            ((Component)other).transform.position = position;
            StartCoroutine(deadAnimation());
        }
    }

    public virtual void OnTriggerStay(Collider other) {
        // Staying inside triggers again each time superTime ends.
        if(((Component)other).tag == "yanjiang" && !superTime) {
            StartCoroutine(deadAnimation());
        }
    }

    /// <summary>
    /// Applies the respawn at once, then fades in after 0.3 s. Control returns only if lives
    /// remain, so after gameover player is below 0 and control stays off.
    /// </summary>
    public virtual IEnumerator createnew() {
        hp = 0;
        Color color = ((Component)this).gameObject.GetComponent<Renderer>().material.color;
        color.g = 1;
        ((Component)this).gameObject.GetComponent<Renderer>().material.color = color;
        color = ((Component)this).gameObject.GetComponent<Renderer>().material.color;
        color.b = 1;
        ((Component)this).gameObject.GetComponent<Renderer>().material.color = color;
        gameConfig.superTotal += 1;
        gameConfig.player -= 1;
        ((Component)this).transform.position = (Vector3)this.savePoint;
        dead=false;
        preDead=false;
        playerControls.deadRecover = false;
        lightapper.lightDark = false;
        yield return new WaitForSeconds(0.3f);
        ((Component)Camera.main).SendMessage("fadeIn");
        if(gameConfig.player >= 0) {
            playerControls.cancontrol = true;
        }
        superTime = false;
    }

    public virtual IEnumerator deadAnimation() {
        hp--;
        superTime = true;
        Vector3 position = ((Component)this).gameObject.transform.position;
        // playerControls snaps this depth back to -0.1 on its next Update.
        position.z = -5;
        ((Component)this).gameObject.transform.position = position;
        playerControls.cancontrol = false;
        Color color = ((Component)this).gameObject.GetComponent<Renderer>().material.color;
        color.g = 0.5f;
        ((Component)this).gameObject.GetComponent<Renderer>().material.color = color;
        color = ((Component)this).gameObject.GetComponent<Renderer>().material.color;
        color.b = 0.5f;
        ((Component)this).gameObject.GetComponent<Renderer>().material.color = color;
        // Drives the dieDisk animation through playerControls' LateUpdate.
        preDead = true;
        ((Component)this).GetComponent<AudioSource>().clip = soundDead;
        ((Component)this).GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.05f);
        cameraSmooth2D.cameraShake = false;
        yield return new WaitForSeconds(0.5f);
        // Below 0, motion is frozen, the camera fades and dead is set 0.2 s later for Update to
        // respawn; otherwise tint, depth and control are restored. Waits use scaled time, so
        // pausing delays them.
        if(hp < 0) {
            playerControls.deadRecover = true;
            ((Component)Camera.main).SendMessage("fadeOut");
            yield return new WaitForSeconds(0.2f);
            dead = true;
        } else {
            color = ((Component)this).gameObject.GetComponent<Renderer>().material.color;
            color.g = 1;
            ((Component)this).gameObject.GetComponent<Renderer>().material.color = color;
            color = ((Component)this).gameObject.GetComponent<Renderer>().material.color;
            color.b = 1;
            ((Component)this).gameObject.GetComponent<Renderer>().material.color = color;
            position = ((Component)this).gameObject.transform.position;
            position.z = 0;
            ((Component)this).gameObject.transform.position = position;
            playerControls.cancontrol = true;
            superTime = false;
        }
    }

    /// <summary>
    /// Runs the same respawn, which drops player below 0 and so leaves control off.
    /// </summary>
    public virtual void gameover() {
        ((Component)Camera.main).SendMessage("fadeIn");
        Instantiate(gameoverUI, ((Component)this).transform.position, ((Component)this).transform.rotation);
        StartCoroutine(createnew());
    }

    public virtual void Main() {
    }
}
