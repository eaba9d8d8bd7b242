/*
 * Runs the in-game pause page. Start finds the level's puzzles, puzzle manager and enemy spawn
 * controller by object name. Update rebuilds the goals text every frame from the unsolved puzzles
 * and whether the wave target has been reached. SetupPage places five buttons down the left and a
 * quit-to-menu button on the right, picks the goals font for the screen size and cancels the
 * confirm button.
 */
using UnityEngine;

/* --------------------- SCRIPT'S PURPOSE --------------------- *
 * 
 * inherits from SCR_Menu04_page, manages events specifically 
 *  for in-game pause page
 * 
 * ------------------ END SCRIPT'S PURPOSE -------------------- */

public class SCR_Menu04_Page_PauseMain : SCR_Menu04_Page
{
    /// <summary>
    /// These puzzle references stay unset when the level has no object of that name, and Update
    /// then leaves out that goal.
    /// </summary>
    private SCR_Puzzle_Download downloadPuzzle;
    private SCR_Puzzle_Keypad keypadPuzzle;
    private SCR_Puzzle_Pickup_Puzzle pickUpPuzzle;
    private SCR_PuzzleManager puzzleManager;
    private SCR_Enemy_SpawnController spawnController;

    /// <summary>
    /// Goals list shown on the pause page, anchored in Awake half way across and 80% up the screen.
    /// </summary>
    public GUIText goals;
    public override void Awake()
    {
        base.Awake();
        goals.pixelOffset = new Vector2(Screen.width * 0.5f, Screen.height * 0.8f);
    }
    public Font[] m_Fonts;
    public override void Start()
    {
        base.Start();

        // Each lookup runs only when its reference is not already set. A missing download, keypad
        // or pickup object is tolerated.
        if (!downloadPuzzle)
        {
            GameObject download = GameObject.Find("PUZZLE_Download");
            if (download)
            {
                this.downloadPuzzle  = download.GetComponent<SCR_Puzzle_Download>();
                
            }

        }
        if(!keypadPuzzle)
        {
            GameObject keypad = GameObject.Find("PUZZLE_Keypad");
            if (keypad)
            {
                this.keypadPuzzle = keypad.GetComponent<SCR_Puzzle_Keypad>();

            }
        }

        if (!pickUpPuzzle)
        {
            GameObject pickup = GameObject.Find("PUZZLE_Pickup");
            if (pickup)
            {
                this.pickUpPuzzle = pickup.GetComponent<SCR_Puzzle_Pickup_Puzzle>();

            }
        }
        // The manager and spawn controller are looked up without a check, so if either object is
        // absent, GameObject.Find returns null and the GetComponent call throws.
        if (!puzzleManager)
        {
            this.puzzleManager = GameObject.Find("MAN_PuzzleManager").GetComponent<SCR_PuzzleManager>();
        }

        if(!this.spawnController)
        {
            this.spawnController = GameObject.Find("EnemySpawnController").GetComponent<SCR_Enemy_SpawnController>();
        }
    }

    

    public override void Update()
    {
        // Starts from the heading and adds one line for each puzzle that was found and is not yet
        // solved.
        string goalsText = "Goals: \n";
        if(this.downloadPuzzle && ! this.downloadPuzzle.m_PuzzleSolved)
        {
            goalsText += "Hack the laptop \n";
        }

        if (this.keypadPuzzle && !this.keypadPuzzle.m_PuzzleSolved)
        {
            goalsText += "Find the secret room \n";
        }

        if (this.pickUpPuzzle && !this.pickUpPuzzle.m_PuzzleSolved)
        {
            goalsText += "Find the radios \n";
        }

        // The wave goal stays listed while the current wave number is below the needed count, and
        // it names that target. Example: with 5 waves needed and wave 3 in progress, it shows
        // "Survive wave 5".
        if (this.spawnController && this.puzzleManager
            && this.spawnController.m_WaveNumber < this.puzzleManager.m_WavesNeeded)
        {
            goalsText += "Survive wave " + this.puzzleManager.m_WavesNeeded;
        }

        goals.text = goalsText;
        base.Update();
        
    }

    public override void SetupPage()
    {
        base.SetupPage();
        //all buttons in this entire supposed to have origin at 0,0, 
        // resolution's 1920,1080, transformed at front of screen
        // button size in percentages here.


        float aspect = SCR_Utils.GetAspectMod();

        // Same layout rule as the other pages. Buttons 5 down to 1 share x and each sits about 10%
        // of the height lower, with resume at the top and tutorial at the bottom.
        Rect r = new Rect(0, 0, 0, 0);


        //QUIT TO MENU BUTTON       

        r.x = Screen.width * 0.72607f;
        r.y = Screen.height * 0.89062f;
        r.width = Screen.width * 0.22607f;
        r.height = Screen.height * 0.07161f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[0].SetRect(r);

        //RESUME GAME BUTTON       

        r.x = Screen.width * 0.10107f;
        r.y = Screen.height * 0.64843f;
        r.width = Screen.width * 0.25488f;
        r.height = Screen.height * 0.06966f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[5].SetRect(r);

        //RESTART LEVEL BUTTON       

        r.x = Screen.width * 0.10107f;
        r.y = Screen.height * 0.55013f;
        r.width = Screen.width * 0.16308f;
        r.height = Screen.height * 0.06966f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[4].SetRect(r);

        //QUIT TO DESKTOP BUTTON       

        r.x = Screen.width * 0.10107f;
        r.y = Screen.height * 0.45052f;
        r.width = Screen.width * 0.35791f;
        r.height = Screen.height * 0.06966f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[3].SetRect(r);

        //OPTIONS BUTTON       

        r.x = Screen.width * 0.10107f;
        r.y = Screen.height * 0.35286f;
        r.width = Screen.width * 0.32128f;
        r.height = Screen.height * 0.06966f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[2].SetRect(r);

        //TUTORIAL BUTTON       

        r.x = Screen.width * 0.10107f;
        r.y = Screen.height * 0.25325f;
        r.width = Screen.width * 0.23437f;
        r.height = Screen.height * 0.06835f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[1].SetRect(r);

        int screenSize = SCR_Utils.GetScreenSize();
        // The goals font and material are chosen by screen size class, so m_Fonts needs an entry
        // for each value GetScreenSize returns.
        this.goals.font = this.m_Fonts[screenSize];
        this.goals.material = this.m_Fonts[screenSize].material;

       

        //WAS CREATING PROBLEMS SUBBING IN, SO IM JUST AUTOSETTING IT TO CANCEL WHEN ENABLED
        m_ConfirmButton.Cancel();
    }
}
