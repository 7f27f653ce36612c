/*
 * Controls the player bird. Input read in LateUpdate raises a flag that FixedUpdate turns into an
 * upward velocity. The first input starts the run by turning physics on, starting obstacle
 * spawning and lowering the music. The sprite tilts with vertical speed. Hitting anything but the
 * ceiling kills the bird with an effect, a tag-specific animation and sound, then calls
 * GameManager.GameOver. Trigger overlaps with fruit tags collect fruit.
 */
using UnityEngine;
using Facebook.Unity;

public class Bird : MonoBehaviour {

    private Rigidbody2D rigidBird;
    private Animator animator;
    private CircleCollider2D birdCollider;

    public float jumpVelocity;

    private bool isDied;
    private bool gameStarted;

    public Animator treeAnimator;
    public ObstacleSpawner obstacleSpawner;

    public ParticleSystem featherParticle;
    public DieEffect dieEffect;

    public bool IsDied {
        get {
            return isDied;
        }
    }

    private float degree;
    private bool jumped;

    void Start(){
        gameStarted = false;

        animator = GetComponent<Animator>();
        rigidBird = GetComponent<Rigidbody2D>();
        birdCollider = GetComponent<CircleCollider2D>();
    }

    void LateUpdate(){
        // Input and tilting both stop once the bird has died or the level is complete.
        if(IsDied || GameManager.Instance.isCompletedLevel) return;

        if(Input.GetButtonUp("Jump")|| Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)){
            if(!gameStarted){
                gameStarted = true;
                rigidBird.isKinematic = false;
                obstacleSpawner.StartSpawnObstacles();
                // Reparents the spawner under earthBackground, so from now on it moves with that
                // transform.
                obstacleSpawner.transform.parent = obstacleSpawner.earthBackground;
                MusicManager.Instance.DecreaseVolume();
            }

            Jump();
        }

        if(gameStarted){
            // While rising, any downward tilt first snaps back to level, then the nose lifts in
            // proportion to upward speed: velocity.y 5 at deltaTime 0.02 adds 1 degree per frame.
            if(rigidBird.velocity.y >= 0){
                if(degree < 0){
                    degree = 0;
                }

                degree += 10 * rigidBird.velocity.y * Time.deltaTime;
            }else{
                // While falling, the nose drops at a fixed 65 degrees per second, about 1.3 per
                // frame at deltaTime 0.02.
                degree -= 65 * Time.deltaTime;
            }

            // Keeps the tilt between 90 degrees nose down and 5 degrees nose up.
            degree = Mathf.Clamp(degree, -90, 5);
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, degree);
        }
    }

    void FixedUpdate(){
        // Velocity is set in the physics step from the flag raised by Jump. The jump replaces the
        // current speed and zeroes horizontal speed rather than adding to them.
        if(jumped){
            rigidBird.velocity = new Vector2(0, jumpVelocity);
            jumped = false;
        }
    }

    private void Jump(){
        jumped = true;

        SoundManager.Instance.Jump();
    }

    void OnCollisionEnter2D(Collision2D collision2d){
        // Touching the ceiling does nothing.
        if(collision2d.transform.CompareTag("ceiling")) return;

        // As a trigger the collider makes no more solid contacts, so this method does not run
        // again for the falling bird.
        birdCollider.isTrigger = true;

        dieEffect.transform.position = collision2d.contacts[0].point;
        dieEffect.StartEffect();

        featherParticle.transform.position = collision2d.contacts[0].point;
        featherParticle.Play();

        isDied = true;

        // The obstacle's tag picks the death animation trigger and sound, and any other tag gets
        // the generic died trigger.
        if(collision2d.transform.CompareTag("lightning")){
            animator.SetTrigger("lightning");
            SoundManager.Instance.HitLightning();
        }else if(collision2d.transform.CompareTag("ice")){
            animator.SetTrigger("ice");
            SoundManager.Instance.HitObstacle();
        }else if(collision2d.transform.CompareTag("fire")){
            animator.SetTrigger("fire");
            SoundManager.Instance.HitFire();
        }else{
            animator.SetTrigger("died");
            SoundManager.Instance.HitObstacle();
        }

        // Stops the tree animation at the moment of death.
        treeAnimator.enabled = false;

        GameManager.Instance.GameOver();
    }

    void OnTriggerEnter2D(Collider2D other){
        // Compares the overlapped object's tag with each configured fruit's tag. The first match
        // is counted, destroyed and sounded, and break keeps it from being counted twice.
        foreach(FruitAmount fruitAmount in GameManager.Instance.fruitsAmount){
            if(other.CompareTag(fruitAmount.fruit.gameObject.tag)){
                GameManager.Instance.UpdateFruitsState(other.gameObject);
                Destroy(other.gameObject);
                SoundManager.Instance.HitFruit();
                break;
            }
        }
    }

} // end class Bird
