/*
 * Orbits this camera around the object tagged Player, driven by the mouse axes. Awake finds the
 * player and seeds the smoothed offsets. Each LateUpdate turns mouse input into yaw and pitch,
 * then moves the camera toward the pivot until raycasts in both directions between the camera spot
 * and the player are clear. It then eases the real offsets toward those targets. Other scripts
 * retarget the offsets, field of view and pitch limit through the Set and Reset methods, and must
 * call FindPlayer when the Player-tagged object changes, since its transform is cached.
 */
using UnityEngine;

namespace CnControls
{

    public class ThirdPersonOrbitCam : MonoBehaviour
    {
        public Transform player;
        public Vector3 pivotOffset = new Vector3(0.0f, 1.0f, 0.0f);
        public Vector3 camOffset = new Vector3(0.0f, 0.7f, -3.0f);
        public float smooth = 10f;
        public float horizontalAimingSpeed = 400f;
        public float verticalAimingSpeed = 400f;
        public float maxVerticalAngle = 30f;
        public float minVerticalAngle = -60.0f;

        /// <summary>
        /// Accumulated yaw and pitch in degrees; pitch is clamped every frame, yaw is left
        /// unbounded.
        /// </summary>
        private float angleH = 0.0f;
        private float angleV = 0.0f;
        private Transform cam;
        private Vector3 relCameraPos;
        private float relCameraPosMag;

        /// <summary>
        /// Offsets actually used for placement, eased each frame toward targetPivotOffset and the
        /// collision-adjusted camera offset.
        /// </summary>
        private Vector3 smoothPivotOffset;
        private Vector3 smoothCamOffset;
        private Vector3 targetPivotOffset;
        private Vector3 targetCamOffset;

        private float defaultFOV;
        private float targetFOV;
        /// <summary>
        /// Upper pitch limit actually applied in LateUpdate; maxVerticalAngle only supplies its
        /// reset value.
        /// </summary>
        private float targetMaxVerticalAngle;


        void Awake()
        {

            FindPlayer();
          
            cam = transform;

            cam.position = player.position + Quaternion.identity * pivotOffset + Quaternion.identity * camOffset;
            cam.rotation = Quaternion.identity;

            relCameraPos = transform.position - player.position;
            // Ray length for ViewingPosCheck: with the default offsets the camera starts at (0,
            // 1.7, -3) from the player, a magnitude of about 3.45, so the rays reach about 2.95.
            relCameraPosMag = relCameraPos.magnitude - 0.5f;

            smoothPivotOffset = pivotOffset;
            smoothCamOffset = camOffset;
            defaultFOV = cam.GetComponent<Camera>().fieldOfView;
            ResetTargetOffsets();
            ResetFOV();
            ResetMaxVerticalAngle();
        }

       public void FindPlayer() {
            player = GameObject.FindGameObjectWithTag("Player").transform;

        }

        void LateUpdate()
        {
            // Input is clamped to plus or minus 1, so at 400 degrees per second and 60 fps one
            // frame turns at most about 6.7 degrees.
            angleH = angleH + Mathf.Clamp(Input.GetAxis("Mouse X"), -1, 1) * horizontalAimingSpeed * Time.deltaTime;
            angleV = angleV + Mathf.Clamp(Input.GetAxis("Mouse Y"), -1, 1) * verticalAimingSpeed * Time.deltaTime;

            angleV = Mathf.Clamp(angleV, minVerticalAngle, targetMaxVerticalAngle);

            Quaternion camYRotation = Quaternion.Euler(0, angleH, 0);
            // Pitch is negated because a positive x rotation tilts the view down, so moving the
            // mouse up looks up.
            Quaternion aimRotation = Quaternion.Euler(-angleV, angleH, 0);
            cam.rotation = aimRotation;

            // Lerp with t equal to deltaTime closes only that fraction of the remaining gap each
            // frame, so field-of-view changes settle gradually.
            cam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(cam.GetComponent<Camera>().fieldOfView, targetFOV, Time.deltaTime);

            Vector3 baseTempPosition = player.position + camYRotation * targetPivotOffset;
            Vector3 noCollisionOffset = targetCamOffset;
            // Walks the camera toward the pivot in 0.5 steps. A target z of -3 tries -3, -2.5 and
            // so on up to 0, keeps the first spot whose double check passes, and falls back to 0.
            // A positive target z skips the loop and keeps the target offset.
            for (float zOffset = targetCamOffset.z; zOffset <= 0; zOffset += 0.5f)
            {
                noCollisionOffset.z = zOffset;
                if (DoubleViewingPosCheck(baseTempPosition + aimRotation * noCollisionOffset, Mathf.Abs(zOffset)) || zOffset == 0)
                {
                    break;
                }
            }

            smoothPivotOffset = Vector3.Lerp(smoothPivotOffset, targetPivotOffset, smooth * Time.deltaTime);
            smoothCamOffset = Vector3.Lerp(smoothCamOffset, noCollisionOffset, smooth * Time.deltaTime);

            // The pivot follows only the yaw, so it stays level, while the camera offset follows
            // the full aim rotation.
            cam.position = player.position + camYRotation * smoothPivotOffset + aimRotation * smoothCamOffset;
        }

        public void SetTargetOffsets(Vector3 newPivotOffset, Vector3 newCamOffset)
        {
            targetPivotOffset = newPivotOffset;
            targetCamOffset = newCamOffset;
        }

        public void ResetTargetOffsets()
        {
            targetPivotOffset = pivotOffset;
            targetCamOffset = camOffset;
        }

        public void SetYCamOffset(float y)
        {
            // Changes only the target's y; the next ResetTargetOffsets restores it.
            targetCamOffset.y = y;
        }

        public void SetFOV(float customFOV)
        {
            this.targetFOV = customFOV;
        }

        public void ResetFOV()
        {
            this.targetFOV = defaultFOV;
        }

        public void SetMaxVerticalAngle(float angle)
        {
            this.targetMaxVerticalAngle = angle;
        }

        public void ResetMaxVerticalAngle()
        {
            this.targetMaxVerticalAngle = maxVerticalAngle;
        }

        /// <summary>
        /// The focus point is half the player's CapsuleCollider height above its position. The
        /// reverse ray is limited to the z distance being tried.
        /// </summary>
        bool DoubleViewingPosCheck(Vector3 checkPos, float offset)
        {
            float playerFocusHeight = player.GetComponent<CapsuleCollider>().height * 0.5f;
            return ViewingPosCheck(checkPos, playerFocusHeight) && ReverseViewingPosCheck(checkPos, playerFocusHeight, offset);
        }

        // Check to see if we can see the player from the camera position, or if there's something blocking the way.
        bool ViewingPosCheck(Vector3 checkPos, float deltaPlayerHeight)
        {

            // If a raycast from the check position to the player hits something...
            if (Physics.Raycast(checkPos, player.position + (Vector3.up * deltaPlayerHeight) - checkPos, out RaycastHit hit, relCameraPosMag))
            // ... if it is not the player...
            if (hit.transform != player && !hit.collider.isTrigger)

                // This position isn't appropriate.
                return false;
            // If we haven't hit anything or we've hit the player, this is an appropriate position.

           
            return true;
        }

        // Check to see if the player can see the camera position, or if something is blocking the way.
        bool ReverseViewingPosCheck(Vector3 checkPos, float deltaPlayerHeight, float maxDistance)
        {

            if (Physics.Raycast(player.position + (Vector3.up * deltaPlayerHeight), checkPos - player.position, out RaycastHit hit, maxDistance))

                if (hit.transform != player && hit.transform != transform && !hit.collider.isTrigger)
                    return false;

            // If we haven't hit anything or we've hit the camera, this is an appropriate position.
           return true;
        }

        public float getCurrentPivotMagnitude(Vector3 finalPivotOffset)
        {
            // Distance between the given offset and the current smoothed pivot; it reaches zero
            // once smoothing has caught up with that offset.
            return Mathf.Abs((finalPivotOffset - smoothPivotOffset).magnitude);
        }
    }
}
