using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class GameController : MonoBehaviour
{
    public GUIText TextBanner;
    public GUIText InstructionsText;
    public GameObject ScoreDigits;
    public GameObject HiScoreDigits;
    public GameObject ScoreText;
    public GameObject HiScoreText;
    public GUITexture DORDELIN;
    public GUIText CopyrightText;
    public GUIText RetryText;
    public GUIText ExitText;
    public GUIText HowToPlayText;
    public GameObject[] Obstacles;
    public GameObject Obstacle;
    public GameObject ObstacleParent;
    public GameObject Web;
    public GameObject[] PlayerParts;
    public GameObject Player;
    public GameObject StarField;
    public GameObject StarField2;
    public GameObject StarField3;
    public GameObject StarField4;
    public GameObject RayEmitter;
    public AudioClip Explosion;
    public AudioClip Music;
    /// <summary>
    /// Applied as the z velocity of every obstacle rigidbody in StartGame; GameOver sets that z
    /// back to zero.
    /// </summary>
    public float fWallMoveSpeed;
    /// <summary>
    /// The z that ResetObstacles puts the first wall at; the others follow fOffset apart.
    /// </summary>
    public float fStartPosZ;
    /// <summary>
    /// A wall whose z drops below this is recycled to the back of the row in UpdateObstacles.
    /// </summary>
    public float fMaxPosZ;
    /// <summary>
    /// The z gap between consecutive walls when they are built, reset or recycled.
    /// </summary>
    public float fOffset;
    /// <summary>
    /// A wall scores once its z is this far behind the player's z.
    /// </summary>
    public float iScoreOffset;
    public float fRotateSpeed;
    private float fStarFieldSpeed;
    private float currentTime;
    /// <summary>
    /// The side rays in CheckCollision use this length and the forward ray twice it.
    /// </summary>
    private float fRayDistance = 0.15f;
    private int iScore;
    private int iHiScore;
    /// <summary>
    /// Runs from 1 to 6 and picks the web colour for the next game; StartGame advances it and wraps
    /// 6 back to 1.
    /// </summary>
    private int iColourCount = 1;
    public int iObstacleArraySize = 10;
    /// <summary>
    /// Static screen flags shared with other scripts; bGameIsInPlay is true from StartGame until
    /// GameOver's first call.
    /// </summary>
    [NonSerialized]
    public static bool bGameIsInPlay;
    [NonSerialized]
    public static bool bGameIsOver;
    /// <summary>
    /// Gate so only one point is scored per recycle: set when a wall passes the player, cleared
    /// when any wall is recycled or a game starts.
    /// </summary>
    private bool bScoreIsSet;
    private bool bIsRotatingLeft = true;
    private bool bTimeIsSet;
    private bool PlayExplosion = true;
    private bool bHasExploded;
    [NonSerialized]
    public static bool bIntroIsFinished;
    [NonSerialized]
    public static bool bAwaitingInput;
    [NonSerialized]
    public static bool bQuitScreenActive;
    private bool bGameIsPaused;
    /// <summary>
    /// True until the first confirm on the title screen, which then shows how-to-play; ResetGame
    /// sets it again.
    /// </summary>
    private bool bShowInstructions = true;
    [NonSerialized]
    public static bool bHowToPlayScreen;
    private RaycastHit hit;
    private Vector3 RayStartPos;
    private Transform _webTransform;
    private Transform _playerTransform;
    private Transform _playerSegment01Transform;
    private Transform[] _PlayerPartsTransforms;
    private Rigidbody[] _PlayerPartsRigidbodies;
    private Transform[] _wallTransforms;
    private Renderer[] _wallRenderers;
    private Transform _starField01Transform;
    private Transform _starField02Transform;
    private Transform _starField03Transform;
    private Transform _starField04Transform;
    private Transform _rayEmitterTransform;

    /// <summary>
    /// Caches components before Start; PlayerParts must hold at most six entries, since both cache
    /// arrays are fixed at six.
    /// </summary>
    public virtual void Awake()
    {
        Application.targetFrameRate = 60;
        this._webTransform = this.Web.transform;
        this._playerTransform = this.Player.transform;
        this._PlayerPartsTransforms = new Transform[6];
        this._PlayerPartsRigidbodies = new Rigidbody[6];
        for (int index = 0; index < this.PlayerParts.Length; ++index)
        {
            this._PlayerPartsTransforms[index] = this.PlayerParts[index].transform;
            this._PlayerPartsRigidbodies[index] = this.PlayerParts[index].rigidbody;
        }
        // Must precede the cache loops: it replaces Obstacles with a new array of
        // iObstacleArraySize entries, so caching first would miss the clones.
        this.SetObstacles();
        this._wallTransforms = new Transform[this.Obstacles.Length];
        this._wallRenderers = new Renderer[this.Obstacles.Length];
        for (int index = 0; index < this.Obstacles.Length; ++index)
        {
            this._wallTransforms[index] = this.Obstacles[index].transform;
            this._wallRenderers[index] = this.Obstacles[index].renderer;
        }
        this._starField01Transform = this.StarField.transform;
        this._starField02Transform = this.StarField2.transform;
        this._starField03Transform = this.StarField3.transform;
        this._starField04Transform = this.StarField4.transform;
        this._rayEmitterTransform = this.RayEmitter.transform;
    }

    public virtual IEnumerator Start()
    {
        // GetInt returns 0 when no high score has been saved yet.
        this.iHiScore = PlayerPrefs.GetInt("High Score");
        this.InstructionsText.enabled = false;
        this.TextBanner.text = "codestorm";
        if (this.iColourCount == 1)
            this.TextBanner.color = Color.green;
        else if (this.iColourCount == 2)
            this.TextBanner.color = Color.blue;
        else if (this.iColourCount == 3)
            this.TextBanner.color = Color.red;
        else if (this.iColourCount == 4)
            this.TextBanner.color = Color.yellow;
        else if (this.iColourCount == 5)
            this.TextBanner.color = Color.cyan;
        else if (this.iColourCount == 6)
            this.TextBanner.color = Color.magenta;
        this.TextBanner.enabled = false;
        this.DORDELIN.pixelInset = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
        yield return new WaitForSeconds(3f);
        this.Web.SetActive(false);
        this.Player.SetActive(false);
        this.DORDELIN.enabled = false;
        this.CopyrightText.enabled = true;
        yield return new WaitForSeconds(5f);
        this.CopyrightText.enabled = false;
        this.InstructionsText.enabled = true;
        this.TextBanner.enabled = true;
        this.ScoreText.SetActive(true);
        this.HiScoreText.SetActive(true);
        this.ScoreDigits.SetActive(true);
        this.HiScoreDigits.SetActive(true);
        GameController.bIntroIsFinished = true;
    }

    public virtual void Update()
    {
        // Input is read first so a toggle or a game start takes effect in this same frame.
        this.GetInput();
        this.UpdateScore();
        // Walls only move and collide during play; GameOver clears bGameIsInPlay, which also stops
        // the web and player rotation below.
        if (GameController.bGameIsInPlay && GameController.bIntroIsFinished)
        {
            this.UpdateObstacles();
            this.CheckCollision();
        }
        if (GameController.bGameIsOver)
            this.GameOver();
        if (this.bIsRotatingLeft && GameController.bGameIsInPlay)
            this.RotateLeft();
        else if (!this.bIsRotatingLeft && GameController.bGameIsInPlay)
            this.RotateRight();
        this.RotateStars();
        // While the quit flag is set, QuitScreen redraws its texts every frame, overriding the
        // banner.
        if (!GameController.bQuitScreenActive)
            return;
        this.QuitScreen();
    }

    /// <summary>
    /// A, space or Fire1 reverses rotation in play; on the title it shows how-to-play first, then
    /// starts a game; on the quit screen it quits. Retry uses the same path: after a death
    /// bGameIsOver is false and bShowInstructions is still false, so one press calls ResetObstacles
    /// and StartGame directly.
    /// </summary>
    public virtual void GetInput()
    {
        if (Input.GetKeyDown("space") || Input.GetKeyDown("a") || Input.GetButtonDown("Fire1"))
        {
            if (GameController.bGameIsInPlay)
            {
                if (this.bIsRotatingLeft)
                    this.bIsRotatingLeft = false;
                else
                    this.bIsRotatingLeft = true;
            }
            if (!GameController.bGameIsInPlay && !GameController.bGameIsOver && GameController.bIntroIsFinished)
            {
                if (this.bShowInstructions && !GameController.bQuitScreenActive)
                {
                    GameController.bHowToPlayScreen = true;
                    this.TextBanner.enabled = false;
                    this.HowToPlayText.enabled = true;
                    this.InstructionsText.enabled = false;
                    this.bShowInstructions = false;
                }
                else if (!GameController.bQuitScreenActive)
                {
                    GameController.bHowToPlayScreen = false;
                    this.HowToPlayText.enabled = false;
                    this.ResetObstacles();
                    this.StartGame();
                }
                else
                {
                    MonoBehaviour.print("quitting");
                    Application.Quit();
                }
            }
        }
        // B or Fire2 returns to the title, either from the retry prompt after a death or as cancel
        // on the quit screen.
        if ((Input.GetKeyDown("b") || Input.GetButtonDown("Fire2")) && (!GameController.bGameIsInPlay && !GameController.bGameIsOver && GameController.bIntroIsFinished && GameController.bAwaitingInput || GameController.bQuitScreenActive))
        {
            GameController.bQuitScreenActive = false;
            this.ResetGame();
        }
        if (Input.GetButtonDown("Pause") && GameController.bGameIsInPlay)
            this.PauseGame();
        // Escape opens the quit screen only from the idle title, not from the retry prompt or the
        // how-to-play screen.
        if (Input.GetKeyDown("escape") && !GameController.bGameIsInPlay && (!GameController.bGameIsOver && GameController.bIntroIsFinished) && (!GameController.bAwaitingInput && !GameController.bHowToPlayScreen))
            GameController.bQuitScreenActive = true;
    }

    /// <summary>
    /// Index 0 is the scene's template Obstacle; each clone spawns at the controller's pose, is
    /// placed fOffset beyond the previous wall and gets a random roll. Example: wall 0 at z 50 with
    /// fOffset 10 gives clones at 60, 70 and so on.
    /// </summary>
    public virtual void SetObstacles()
    {
        this.Obstacles = new GameObject[this.iObstacleArraySize];
        this.Obstacles[0] = this.Obstacle;
        this.Obstacles[0].name = "Obstacle_0";
        for (int index1 = 1; index1 < this.Obstacles.Length; ++index1)
        {
            this.Obstacles[index1] = (GameObject)UnityEngine.Object.Instantiate(this.Obstacle, this.transform.position, this.transform.rotation);

            Vector3 wallPosition = Obstacles[index1].transform.position;
            wallPosition.z = Obstacles[index1 - 1].transform.position.z + fOffset;
            Obstacles[index1].transform.position = wallPosition;

            Vector3 wallAngles = Obstacles[index1].transform.eulerAngles;
            // The integer Range excludes 360, so rolls are whole degrees from 0 to 359.
            wallAngles.z = UnityEngine.Random.Range(0, 360);
            Obstacles[index1].transform.eulerAngles = wallAngles;

            this.Obstacles[index1].transform.parent = this.ObstacleParent.transform;
            this.Obstacles[index1].name = "Obstacle_" + index1;
        }
    }

    public virtual void UpdateObstacles()
    {
        for (int i = 0; i < this._wallTransforms.Length; ++i)
        {
            // bScoreIsSet stays set until a wall recycles, so walls already behind the player
            // don't add a point every frame.
            if (this._wallTransforms[i].position.z < _playerTransform.position.z - iScoreOffset && !bScoreIsSet)
            {
                iScore++;
                bScoreIsSet = true;
            }
            // Recycled walls go fOffset beyond their neighbour in index order, wall 0 following
            // the last one; since walls start in index order and share one speed, they recycle 0,
            // 1, 2 and so on, and each lands behind the wall moved just before it.
            if (this._wallTransforms[i].position.z < this.fMaxPosZ)
            {
                if (i == 0)
                {
                    Vector3 wallPosition = _wallTransforms[i].position;
                    wallPosition.z = _wallTransforms[_wallTransforms.Length - 1].position.z + fOffset;
                    _wallTransforms[i].position = wallPosition;
                    Vector3 wallAngles = _wallTransforms[i].eulerAngles;
                    wallAngles.z = UnityEngine.Random.Range(0, 360);
                    _wallTransforms[i].eulerAngles = wallAngles;
                }
                else
                {
                    Vector3 wallPosition = _wallTransforms[i].position;
                    wallPosition.z = _wallTransforms[i - 1].position.z + fOffset;
                    _wallTransforms[i].position = wallPosition;
                    Vector3 wallAngles = _wallTransforms[i].eulerAngles;
                    wallAngles.z = UnityEngine.Random.Range(0, 360);
                    _wallTransforms[i].eulerAngles = wallAngles;
                }
                this.bScoreIsSet = false;
            }
            // Each wall gets a fresh random RGB every frame while playing; alpha keeps its
            // existing value.
            float fRed = UnityEngine.Random.Range(0.0f, 1f);
            Color redColour = this._wallRenderers[i].material.color;
            redColour.r = fRed;
            this._wallRenderers[i].material.color = redColour;
            float fGreen = UnityEngine.Random.Range(0.0f, 1f);
            Color greenColour = this._wallRenderers[i].material.color;
            greenColour.g = fGreen;
            this._wallRenderers[i].material.color = greenColour;
            float fBlue = UnityEngine.Random.Range(0.0f, 1f);
            Color blueColour = this._wallRenderers[i].material.color;
            blueColour.b = fBlue;
            this._wallRenderers[i].material.color = blueColour;
        }
    }

    /// <summary>
    /// Only z is reset; x, y and wall 0's roll keep their values, while the other walls get new
    /// random rolls.
    /// </summary>
    public virtual void ResetObstacles()
    {
        Vector3 firstPosition = this._wallTransforms[0].position;
        firstPosition.z = this.fStartPosZ;
        this._wallTransforms[0].position = firstPosition;
        for (int index2 = 1; index2 < this._wallTransforms.Length; ++index2)
        {
            Vector3 wallPosition = this._wallTransforms[index2].position;
            wallPosition.z = this._wallTransforms[index2 - 1].position.z + this.fOffset;
            this._wallTransforms[index2].position = wallPosition;
            Vector3 wallAngles = this._wallTransforms[index2].eulerAngles;
            wallAngles.z = UnityEngine.Random.Range(0, 360);
            this._wallTransforms[index2].eulerAngles = wallAngles;
        }
    }

    /// <summary>
    /// Raises the high score live during play; it is written to PlayerPrefs only in GameOver.
    /// </summary>
    public virtual void UpdateScore()
    {
        if (this.iScore > this.iHiScore)
            this.iHiScore = this.iScore;
       ((TextMesh) this.ScoreDigits.GetComponent(typeof (TextMesh))).text = this.iScore.ToString();
       ((TextMesh) this.HiScoreDigits.GetComponent(typeof (TextMesh))).text = this.iHiScore.ToString();
    }

    public virtual void StartGame()
    {
        this.iScore = 0;
        this.ResetPlayerParts();
        this.RetryText.enabled = false;
        this.ExitText.enabled = false;
        GameController.bAwaitingInput = false;
        this.Web.SetActive(true);
        for (int index = 0; index < this.Obstacles.Length; ++index)
        {
            // Keeps each wall's x and y velocity and sets z to fWallMoveSpeed.
            this.Obstacles[index].rigidbody.velocity = new Vector3( Obstacles[index].rigidbody.velocity.x, Obstacles[index].rigidbody.velocity.y, fWallMoveSpeed);
        }
        // Web colour for this game; for example count 6 gives magenta and wraps to 1, so the
        // following game is green.
        if (this.iColourCount == 1)
        {
            this.Web.renderer.material.color = Color.green;
            ++this.iColourCount;
        }
        else if (this.iColourCount == 2)
        {
            this.Web.renderer.material.color = Color.blue;
            ++this.iColourCount;
        }
        else if (this.iColourCount == 3)
        {
            this.Web.renderer.material.color = Color.red;
            ++this.iColourCount;
        }
        else if (this.iColourCount == 4)
        {
            this.Web.renderer.material.color = Color.yellow;
            ++this.iColourCount;
        }
        else if (this.iColourCount == 5)
        {
            this.Web.renderer.material.color = Color.cyan;
            ++this.iColourCount;
        }
        else if (this.iColourCount == 6)
        {
            this.Web.renderer.material.color = Color.magenta;
            this.iColourCount = 1;
        }
        this.bScoreIsSet = false;
        this.InstructionsText.enabled = false;
        this.TextBanner.enabled = false;
        GameController.bGameIsInPlay = true;
        // Music loops during play; GameOver swaps the clip for the explosion.
        this.audio.loop = true;
        this.audio.clip = this.Music;
        this.audio.Play();
        this.Obstacle.SetActive(true);
        this.Player.SetActive(true);
        this.bHasExploded = false;
    }

    /// <summary>
    /// Runs every frame while bGameIsOver; PlayExplosion, bTimeIsSet and bHasExploded make the
    /// sound, the timestamp and the scattering happen only once per death.
    /// </summary>
    public virtual void GameOver()
    {
        GameController.bGameIsInPlay = false;
        this.audio.loop = false;
        this.audio.clip = this.Explosion;
        if (this.PlayExplosion)
        {
            this.audio.Play();
            this.PlayExplosion = false;
        }
        for (int index1 = 0; index1 < this.Obstacles.Length; ++index1)
        {
            Vector3 stoppedVelocity = this.Obstacles[index1].rigidbody.velocity;
            stoppedVelocity.z = 0.0f;
            this.Obstacles[index1].rigidbody.velocity = stoppedVelocity;
        }
        // The next game starts rotating right unless the player toggles it.
        this.bIsRotatingLeft = false;
        this.TextBanner.color = Color.red;
        this.TextBanner.text = "SPACE DEATH";
        this.TextBanner.enabled = true;
        if (!this.bTimeIsSet)
        {
            this.currentTime = Time.time;
            this.bTimeIsSet = true;
        }
        if (!this.bHasExploded)
        {
            for (int index = 0; index < this.PlayerParts.Length; ++index)
            {
                this._PlayerPartsRigidbodies[index].isKinematic = false;
                // Random impulses of -100 to 99 per axis and torques of 500 to 999 (integer ranges
                // exclude their upper bound) scatter the now non-kinematic parts.
                int impulseX = UnityEngine.Random.Range(-100, 100);
                int impulseY = UnityEngine.Random.Range(-100, 100);
                int impulseZ = UnityEngine.Random.Range(-100, 100);
                int torqueX = UnityEngine.Random.Range(500, 1000);
                int torqueY = UnityEngine.Random.Range(500, 1000);
                int torqueZ = UnityEngine.Random.Range(500, 1000);
                this._PlayerPartsRigidbodies[index].AddForce(impulseX, impulseY, impulseZ);
                this._PlayerPartsRigidbodies[index].AddTorque(torqueX, torqueY, torqueZ);
            }
            this.Player.particleSystem.Play();
            this.bHasExploded = true;
        }
        // Returns until 3 s after the first call; then clears bGameIsOver, which stops these
        // calls, shows retry and exit, and sets bAwaitingInput for GetInput.
        if (Time.time < this.currentTime + 3.0 || !this.bTimeIsSet)
            return;
        GameController.bGameIsOver = false;
        this.RetryText.enabled = true;
        this.ExitText.enabled = true;
        this.PlayExplosion = true;
        GameController.bAwaitingInput = true;
        // Stores the high score only when it beats the saved value; Save then writes PlayerPrefs
        // to disk.
        if (this.iHiScore > PlayerPrefs.GetInt("High Score"))
            PlayerPrefs.SetInt("High Score", this.iHiScore);
        PlayerPrefs.Save();
        this.bTimeIsSet = false;
    }

    /// <summary>
    /// Returns each part to its parent's origin at 270° about x and makes it kinematic so physics
    /// leaves it alone until the next explosion.
    /// </summary>
    public virtual void ResetPlayerParts()
    {
        for (int index = 0; index < this.PlayerParts.Length; ++index)
        {
            this._PlayerPartsTransforms[index].localPosition = Vector3.zero;
            this._PlayerPartsTransforms[index].localEulerAngles = new Vector3(270f, 0.0f, 0.0f);
            this._PlayerPartsRigidbodies[index].isKinematic = true;
        }
    }

    /// <summary>
    /// The web spins about its own z while the player orbits the world origin the other way; for
    /// example fRotateSpeed 90 at 60 fps turns each by 1.5° per frame.
    /// </summary>
    public virtual void RotateLeft()
    {
        this._webTransform.Rotate(0.0f, 0.0f, this.fRotateSpeed * Time.deltaTime);
        this._playerTransform.RotateAround(Vector3.zero, Vector3.forward, -this.fRotateSpeed * Time.deltaTime);
    }

    public virtual void RotateRight()
    {
        this._webTransform.Rotate(0.0f, 0.0f, -this.fRotateSpeed * Time.deltaTime);
        this._playerTransform.RotateAround(Vector3.zero, Vector3.forward, this.fRotateSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Stars spin at 200°/s during play and 20°/s otherwise, with alternate layers turning opposite
    /// ways; during a pause deltaTime is 0, so they stop.
    /// </summary>
    public virtual void RotateStars()
    {
        if (GameController.bGameIsInPlay && !GameController.bGameIsOver)
            this.fStarFieldSpeed = 200f;
        else
            this.fStarFieldSpeed = 20f;
        this._starField01Transform.Rotate(0.0f, 0.0f, this.fStarFieldSpeed * Time.deltaTime);
        this._starField02Transform.Rotate(0.0f, 0.0f, -this.fStarFieldSpeed * Time.deltaTime);
        this._starField03Transform.Rotate(0.0f, 0.0f, this.fStarFieldSpeed * Time.deltaTime);
        this._starField04Transform.Rotate(0.0f, 0.0f, -this.fStarFieldSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Casts right and left rays of fRayDistance and a forward ray of twice that from the emitter,
    /// along the controller's own axes; a hit on any collider ends the game, and || skips the later
    /// rays once one hits.
    /// </summary>
    public virtual void CheckCollision()
    {
        this.RayStartPos = this._rayEmitterTransform.position;
        if (Physics.Raycast(this.RayStartPos, this.transform.right, out this.hit, this.fRayDistance) || Physics.Raycast(this.RayStartPos, this.transform.forward, out this.hit, this.fRayDistance * 2f) || Physics.Raycast(this.RayStartPos, -this.transform.right, out this.hit, this.fRayDistance))
            GameController.bGameIsOver = true;
        else
        {
            // When nothing was hit, green debug rays show the probe lengths in the editor Scene
            // view.
            Debug.DrawRay(this.RayStartPos, this.transform.right * this.fRayDistance, Color.green);
            Debug.DrawRay(this.RayStartPos, -this.transform.right * this.fRayDistance, Color.green);
            Debug.DrawRay(this.RayStartPos, this.transform.forward * (this.fRayDistance * 2f), Color.green);
        }
    }

    /// <summary>
    /// Returns to the idle title: hides the player, template obstacle and web, restores the retry
    /// and exit wording that QuitScreen overwrites, and rearms the how-to-play step.
    /// </summary>
    public virtual void ResetGame()
    {
        this.bShowInstructions = true;
        this.ResetPlayerParts();
        this.RetryText.text = "PRESS 'A' TO RETRY";
        this.ExitText.text = "PRESS 'B' TO EXIT";
        this.RetryText.enabled = false;
        this.ExitText.enabled = false;
        GameController.bAwaitingInput = false;
        this.Obstacle.SetActive(false);
        this.Player.SetActive(false);
        this.ResetObstacles();
        this.Web.SetActive(false);
        // iColourCount was already advanced by StartGame, so the banner takes the next game's web
        // colour.
        if (this.iColourCount == 1)
            this.TextBanner.color = Color.green;
        else if (this.iColourCount == 2)
            this.TextBanner.color = Color.blue;
        else if (this.iColourCount == 3)
            this.TextBanner.color = Color.red;
        else if (this.iColourCount == 4)
            this.TextBanner.color = Color.yellow;
        else if (this.iColourCount == 5)
            this.TextBanner.color = Color.cyan;
        else if (this.iColourCount == 6)
            this.TextBanner.color = Color.magenta;
        this.TextBanner.text = "codestorm";
        this.InstructionsText.enabled = true;
    }

    /// <summary>
    /// A then quits and B cancels, both through GetInput.
    /// </summary>
    public virtual void QuitScreen()
    {
        this.InstructionsText.enabled = false;
        this.TextBanner.color = Color.red;
        this.TextBanner.text = "QUIT GAME?";
        this.RetryText.text = "PRESS 'A' TO CONFIRM";
        this.RetryText.enabled = true;
        this.ExitText.text = "PRESS 'B' TO CANCEL";
        this.ExitText.enabled = true;
    }

    /// <summary>
    /// Toggle: timeScale 0 halts physics and deltaTime-driven motion while Update and input keep
    /// running, so the Pause button can resume play.
    /// </summary>
    public virtual void PauseGame()
    {
        if (!this.bGameIsPaused)
        {
            if (this.iColourCount == 1)
                this.TextBanner.color = Color.green;
            else if (this.iColourCount == 2)
                this.TextBanner.color = Color.blue;
            else if (this.iColourCount == 3)
                this.TextBanner.color = Color.red;
            else if (this.iColourCount == 4)
                this.TextBanner.color = Color.yellow;
            else if (this.iColourCount == 5)
                this.TextBanner.color = Color.cyan;
            else if (this.iColourCount == 6)
                this.TextBanner.color = Color.magenta;
            this.TextBanner.text = "PAUSED";
            this.TextBanner.enabled = true;
            Time.timeScale = 0.0f;
            this.audio.Pause();
            this.bGameIsPaused = true;
        }
        else
        {
            this.TextBanner.enabled = false;
            Time.timeScale = 1f;
            this.audio.Play();
            this.bGameIsPaused = false;
        }
    }
}
