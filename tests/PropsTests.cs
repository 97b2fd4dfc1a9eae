/*
 * Checks level props and effects: traps and springs, a moving road, crate physics, the vehicle
 * rider's support joints, and camera and UI helpers. Each test drives them with hit, rest and
 * trigger commands, then reads Rigidbody2D, joint and Animator state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropsTests : GameTest
{
    /// <summary>
    /// Tests the current state of animator layer 0 by name.
    /// </summary>
    private bool Plays(string path, string state) { return Get<Animator>(path).GetCurrentAnimatorStateInfo(0).IsName(state); }

    [Fact]
    public void TrapsPushThePlayerAndMovingPartsMove()
    {
        Level("1P");
        Run("click PowerButton 0.3", "wait 0.1");
        // Charging shows the restart button animation; once forced to Idle it is not replayed.
        Assert.True(Plays("Restart", "RestartShow"));
        Get<Animator>("Restart").Play("Idle");
        Run("wait 0.1");
        Assert.True(Plays("Restart", "Idle"));

        // The head is put at rest before the prong hit so the push is its only motion: it flies
        // away from the prong, its velocity y matching the away direction, and head health reads
        // 140%.
        Run("key Space", "rest Player/Head", "hit Prong Player/Head 5");
        Vector2 away = (Obj("Player/Head").transform.position - Obj("Prong").transform.position).normalized;
        Assert.True(Get<Rigidbody2D>("Player/Head").velocity.x < 0);
        Assert.Equal(away.y, Get<Rigidbody2D>("Player/Head").velocity.normalized.y, 3);
        Assert.Equal("140%", Get<Text>("HeadHealth").text);

        Rigidbody2D lower = Get<Rigidbody2D>("Player/Spine_Lower");
        // A spring launches a resting body once; hitting it again at once gives nothing, a ground
        // contact after 0.5 s does not move the ground, and the next player hit launches again.
        Run("rest Player/Spine_Lower", "hit Spring Player/Spine_Lower 5");
        Assert.True(Plays("Spring", "SpringAnim"));
        Assert.True(lower.velocity.y > 0);
        Run("rest Player/Spine_Lower", "hit Spring Player/Spine_Lower 5");
        Assert.Equal(0f, lower.velocity.y);
        Run("wait 0.5", "hit Spring Ground 5");
        Assert.Equal(Vector2.zero, Get<Rigidbody2D>("Ground").velocity);
        Run("hit Spring Player/Spine_Lower 5");
        Assert.True(lower.velocity.y > 0);

        // Placed at -59.95, the road jumps to x 139–140 within 0.1 s, about 200 units forward;
        // hitting RoadStop with the head makes it kinematic.
        Obj("Road").transform.position = new Vector3(-59.95f, -5, 0);
        Run("wait 0.1");
        Assert.InRange(Obj("Road").transform.position.x, 139, 140);
        Run("hit RoadStop Player/Head 1");
        Assert.Equal(RigidbodyType2D.Kinematic, Get<Rigidbody2D>("Road").bodyType);

        // Crates start unsimulated; Disable also makes the two crates ignore each other's
        // collisions.
        Assert.False(Get<Rigidbody2D>("Crates/Crate2").simulated);
        Run("call Crates DisablePhysics.Enable");
        Assert.True(Get<Rigidbody2D>("Crates/Crate1").simulated);
        Run("call Crates DisablePhysics.Disable");
        Assert.False(Get<Rigidbody2D>("Crates/Crate1").simulated);
        Assert.True(Physics2D.GetIgnoreCollision(Get<Collider2D>("Crates/Crate1"), Get<Collider2D>("Crates/Crate2")));
    }

    [Fact]
    public void RiderIsHeldUpOverTheGroundUntilBothUpperLegsBreak()
    {
        // Near the ground the rider's head is pushed up and the gyro down; at y = 100 and at rest
        // there is no lift. Breaking one upper leg with a 200 hit keeps the seat free, while both
        // turn seat limits on and every spring joint on the gyro off.
        Level("1K", 500);
        Run("call ShopOpen ShopOpenBtn.showMagazine", "wait 0.5", "click Auto1", "wait 0.1");
        Rigidbody2D head = Get<Rigidbody2D>("Players/Auto/Rider/Head");
        Assert.True(head.velocity.y > 0);
        Assert.True(Get<Rigidbody2D>("Players/Auto/Gyro").velocity.y < 0);
        head.transform.position = new Vector3(0, 100, 0);
        Run("rest Players/Auto/Rider/Head", "wait 0.1");
        Assert.Equal(0f, head.velocity.y);

        HingeJoint2D seat = Get<HingeJoint2D>("Players/Auto/Gyro/Seat");
        Run("hit Players/Auto/Rider/LeftLeg/LeftLegUpper Ground 200", "wait 0.1");
        Assert.False(seat.useLimits);
        Run("hit Players/Auto/Rider/RightLeg/RightLegUpper Ground 200", "wait 0.1");
        Assert.True(seat.useLimits);
        Assert.All(Obj("Players/Auto/Gyro").GetComponents<SpringJoint2D>(), joint => Assert.False(joint.enabled));
    }

    [Fact]
    public void CameraAndUiEffectsFollowThePlay()
    {
        // This part runs in the boot menu scene: resetPosition moves the background camera forward
        // in z and puts PlayerK at a fixed spot, and fixedPosition stores PlayerP's position for a
        // later resetPosition to restore.
        float z = Obj("BackgroundCamera").transform.position.z;
        Run("call RessetKandP RessetKandP.resetPosition", "wait 0.5");
        Assert.True(Obj("BackgroundCamera").transform.position.z > z);
        Assert.Equal(new Vector3(-249f, -155.78f, 0f), Obj("PlayerK").transform.position);
        Obj("PlayerP").transform.position = Vector3.one;
        Run("call RessetKandP RessetKandP.fixedPosition");
        Obj("PlayerP").transform.position = Vector3.zero;
        Run("call RessetKandP RessetKandP.resetPosition");
        Assert.Equal(Vector3.one, Obj("PlayerP").transform.position);

        // The vehicle costs 500, leaving 200 in the shop label, and the flame is scaled; with the
        // rotator at angle 1 and the head at x 20, the camera tilts 15–30 degrees, the label
        // follows the head, and charging power hides the ads button.
        Level("1P", 700);
        Run("call ShopOpen ShopOpenBtn.showMagazine", "wait 0.5", "click Auto1");
        Assert.Equal("200", Get<Text>("ShopMoney").text);
        Assert.NotEqual(1f, Obj("Flame").transform.localScale.x);
        GameCamera.instance.GetComponent<CameraRotator>().currentAngle = 1;
        Obj("Player/Head").transform.position = new Vector3(20, 0, 0);
        Run("call AdsButton Activate.activated", "wait 3");
        Assert.InRange(GameCamera.instance.transform.eulerAngles.z, 15, 30);
        Assert.InRange(Obj("PlayerLabel").transform.position.x, 19, 21);
        Assert.True(Get<CanvasGroup>("AdsButton").alpha > 0.9f);
        Run("click PowerButton 0.3", "wait 0.5");
        Assert.False(Obj("AdsButton").activeSelf);
    }
}
