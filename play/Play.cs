// The host: builds the scenes (blank sprites and clips) and runs the commands on standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Play {

    /// <summary>
    /// Set by Build for the menu scene; Main prints its current sprite and lock state whenever bird
    /// is null.
    /// </summary>
    private static ChooseLevel chooseLevel;
    /// <summary>
    /// Build clears this first and sets it only when building a level, so Main uses null to choose
    /// the menu status line over the bird line.
    /// </summary>
    private static Bird bird;

    /// <summary>
    /// Starts with an implicit "menu" command, so the first status line describes the level chooser
    /// before any input is read.
    /// </summary>
    public static void Main(string[] args){
        string line = "menu";

        do{
            Run(line.Split(' '));
            // Build runs only after a command has emptied the scene, as LoadLevel does, so the
            // scene named by loadedLevelName is built once per load.
            if(Application.scene.Count == 0) Build(Application.loadedLevelName);
            Console.WriteLine(bird == null ? chooseLevel.imgLevel.sprite.name + (chooseLevel.lockBlur.activeInHierarchy ? " locked" : " open")
                : $"bird y={bird.transform.position.y:0.00} tilt={bird.transform.eulerAngles.z:0.0} obstacles="
                    + Application.scene.Count(g => g.GetComponent<DestroyObstacle>() != null) + " fruits left=" + GameManager.Instance.fruitsAmount.Sum(f => f.amount)
                    + (bird.IsDied ? " game over" : "") + (GameManager.Instance.isCompletedLevel ? " level completed" : ""));
        }while((line = Console.ReadLine()) != null);
    }

    static void Run(string[] words){
        // Stays set for the whole command, so a tap is seen as pressed in exactly one frame and is
        // cleared by the next command.
        Input.mouseButtonDown = words[0] == "tap";
        // "tap" runs 1 frame, "wait N" runs N frames, and any other word runs none.
        int frames = Input.mouseButtonDown ? 1 : words[0] == "wait" ? int.Parse(words[1]) : 0;

        for(int i = 0; i < frames; i++){
            // While the bird lives, the background moves left, carrying what is on it.
            foreach(GameObject g in Application.scene.Where(g => bird != null && !bird.IsDied && g.transform.parent == bird.obstacleSpawner.earthBackground)){
                // 2 units per second at the fixed 0.02 s step is 0.04 units per frame.
                g.transform.position.x -= 2 * Time.deltaTime;
            }
            Application.Frame();
        }

        // Only commands that run no frames reach the button branch, which broadcasts over a copy
        // of the scene because a handler may load a level and clear the list.
        if(words[0] == "menu"){
            Application.LoadLevel("Choose Level");
        }else if(words[0] == "hit" || words[0] == "eat"){
            // As Unity does: a collision while the bird's collider is solid, else a trigger.
            GameObject other = new GameObject(words[1]){ tag = words[1] };
            // The other object starts on the bird, so the contact point equals the bird's
            // position.
            other.transform.position = bird.transform.position;
            ContactPoint2D[] contacts = { new ContactPoint2D{ point = other.transform.position } };
            // "eat" always delivers a trigger, passing a bare Collider2D added to the other
            // object.
            bool trigger = words[0] == "eat" || bird.GetComponent<CircleCollider2D>().isTrigger;
            bird.gameObject.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D",
                trigger ? other.AddComponent<Collider2D>() : new Collision2D{ transform = other.transform, contacts = contacts });
        }else if(frames == 0){
            // A button's OnClick.
            foreach(GameObject g in Application.scene.ToArray()) g.SendMessage(words[0]);
        }
    }

    // A prefab is kept out of the scene.
    static T Add<T>(string name, bool prefab = false) where T : Component, new(){
        // The tag equals the name, which is how hit and eat commands, fruits and obstacles are
        // matched by tag.
        GameObject g = new GameObject(name){ tag = name };
        // The constructor has already put the object in the scene; removing it keeps prefabs from
        // being started, updated or counted, while Instantiate copies of them do join the scene.
        if(prefab) Application.scene.Remove(g);
        // The AudioSource goes on before T, so the Awake of SoundManager or MusicManager can find
        // it.
        g.AddComponent<AudioSource>();
        return g.AddComponent<T>();
    }

    static void Build(string scene){
        SoundManager sound = Add<SoundManager>("SoundManager");
        // Each AudioClip field gets a clip named after the field, so a played sound logs as, e.g.,
        // "sound jump".
        foreach(var clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip))){
            clip.SetValue(sound, new AudioClip{ name = clip.Name });
        }
        bird = null;

        if(scene == "Choose Level"){
            chooseLevel = Add<ChooseLevel>("ChooseLevel");
            // Five sprites named "level 1" to "level 5"; the status line prints the shown one's
            // name.
            chooseLevel.spriteImgLevel = Enumerable.Range(1, 5).Select(n => new Sprite{ name = "level " + n }).ToArray();
            chooseLevel.imgLevel = Add<Image>("Image");
            chooseLevel.imgLevel.sprite = chooseLevel.spriteImgLevel[0];
            chooseLevel.lockBlur = new GameObject("LockBlur");
        }else{
            // Strips the six characters "Level ", so "Level 3" gives 3.
            int level = int.Parse(scene.Substring(6));
            // The camera comes first, so its Awake has set Camera.main before the later
            // components' Awake runs.
            Add<Camera>("MainCamera");
            Add<Ceiling>("ceiling");
            Add<MusicManager>("MusicManager");
            // Created before the spawner and the bird, so GameManager.Instance is already set when
            // their Awake runs.
            GameManager gameManager = Add<GameManager>("GameManager");
            gameManager.level = level;
            // Each fruit kind starts at the level number: level 1 has one apple and one cherry, so
            // its status shows 2 fruits left.
            gameManager.fruitsAmount = new[]{ "apple", "cherry" }.Select(t => new FruitAmount{ fruit = Add<Collider2D>(t, true).gameObject, amount = level }).ToArray();

            ObstacleSpawner spawner = Add<ObstacleSpawner>("ObstacleSpawner");
            // Obstacles appear at x = 7 and, once parented to the background, drift left 0.04 per
            // frame.
            spawner.transform.position = new Vector3(7, 0, 0);
            spawner.earthBackground = new GameObject("EarthBackground").transform;
            // 2 seconds is 100 frames of 0.02 s.
            spawner.spawnTime = 2;
            spawner.obstacles = new[]{ "stone", "ice", "fire", "lightning" }.Select(t => Add<DestroyObstacle>(t, true).gameObject).ToArray();

            bird = Add<Bird>("Bird");
            GameObject body = bird.gameObject;
            // Kinematic, so the stub's gravity leaves the bird still until something turns this
            // off.
            body.AddComponent<Rigidbody2D>().isKinematic = true;
            body.AddComponent<Animator>();
            // These three go on after Bird, so they are absent when Bird's Awake runs.
            body.AddComponent<CircleCollider2D>();
            bird.jumpVelocity = 4;
            bird.obstacleSpawner = spawner;
            bird.treeAnimator = Add<Animator>("Tree");
            bird.featherParticle = Add<ParticleSystem>("Feathers");
            bird.dieEffect = Add<DieEffect>("DieEffect");
        }

        // Starts every new object and runs one update before the status line is printed.
        Application.Frame();
    }
} // end class Play
