/*
 * Turns pointer drags into values for two virtual axes in the cross-platform input manager. Start
 * picks the axis names from the control mode (Horizontal/Vertical for movement, Mouse X/Mouse Y
 * for rotation), then registers those axes or reuses existing ones. OnPointerDown records where a
 * press began. OnDrag routes a drag to MoveObject only when the press began on the screen half
 * that matches the mode. MoveObject clamps the pointer to a circle around that start, and
 * UpdateVirtualAxes scales the offset, applies the dead zone and writes both axes. Between drags,
 * Update writes zero each frame, and drags are ignored while PauseManager reports a pause.
 */
namespace UnityStandardAssets.CrossPlatformInput
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class SwipeControl : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IDragHandler
    {
        private bool isDragging;
        private Vector3 m_LocalStartPos;
        private CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxis;
        private CrossPlatformInputManager.VirtualAxis m_VerticalVirtualAxis;
        private Vector3 m_StartPos;
        public Control control;
        /// <summary>
        /// Applied after scaling: an axis whose scaled value lies strictly between -deadZone and
        /// deadZone is sent as zero.
        /// </summary>
        public float deadZone = 0.2f;
        /// <summary>
        /// Farthest the pointer may count from the drag start, in screen pixels; it also sets the
        /// divisor in UpdateVirtualAxes.
        /// </summary>
        private float radius = 200f;
        private string horizontalAxisName = string.Empty;
        private string verticalAxisName = string.Empty;

        private void Start()
        {
            // Until the first press, the start is the screen centre (integer division), which
            // OnDrag counts as the left half.
            this.m_StartPos = new Vector3(Screen.width / 2, Screen.height / 2);
            if (this.control == Control.movement)
            {
                this.horizontalAxisName = "Horizontal";
                this.verticalAxisName = "Vertical";
            }
            else if (this.control == Control.rotation)
            {
                this.horizontalAxisName = "Mouse X";
                this.verticalAxisName = "Mouse Y";
            }
            this.CreateVirtualAxes();
        }

        private void CreateVirtualAxes()
        {
            // Reusing an axis already registered under this name makes this component update the
            // same axis object other readers see.
            if (!CrossPlatformInputManager.AxisExists(this.horizontalAxisName))
            {
                this.m_HorizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(this.horizontalAxisName);
                CrossPlatformInputManager.RegisterVirtualAxis(this.m_HorizontalVirtualAxis);
            }
            else
            {
                this.m_HorizontalVirtualAxis = CrossPlatformInputManager.VirtualAxisReference(this.horizontalAxisName);
            }
            if (!CrossPlatformInputManager.AxisExists(this.verticalAxisName))
            {
                this.m_VerticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(this.verticalAxisName);
                CrossPlatformInputManager.RegisterVirtualAxis(this.m_VerticalVirtualAxis);
            }
            else
            {
                this.m_VerticalVirtualAxis = CrossPlatformInputManager.VirtualAxisReference(this.verticalAxisName);
            }
        }

        private void UpdateVirtualAxes(Vector3 value)
        {
            Vector3 axes = value;
            if (value.sqrMagnitude > 0f)
            {
                if (this.control == Control.rotation)
                {
                    // Rotation divides by 264 (200 × 0.66 × 2) and movement by 132, so a full 200
                    // px swipe gives about 0.76 or 1.52; a zero vector skips scaling and logging.
                    axes /= this.radius * 0.66f * 2f;
                }
                else
                {
                    axes /= this.radius * 0.66f;
                }
                Debug.Log(axes);
            }
            // With deadZone 0.2, this zeroes movement offsets under 26.4 px and rotation offsets
            // under 52.8 px on each axis.
            if ((axes.x < this.deadZone) && (axes.x > -this.deadZone))
            {
                axes.x = 0f;
            }
            if ((axes.y < this.deadZone) && (axes.y > -this.deadZone))
            {
                axes.y = 0f;
            }
            this.m_HorizontalVirtualAxis.Update(axes.x);
            this.m_VerticalVirtualAxis.Update(axes.y);
        }

        private Vector3 ClampPosition(Vector3 position)
        {
            float offsetX;
            float offsetY;
            // The angle from straight down lies between 0 and 180 degrees, so its sine gives a
            // non-negative x limit and the absolute cosine gives the y limit; clamping to both
            // puts far points on the radius circle, e.g. a point 300 px right of start lands 200
            // px right.
            float angle = Vector2.Angle(this.m_StartPos - position, new Vector2(0f, -1f));
            angle *= Mathf.Deg2Rad;
            offsetX = Mathf.Sin(angle) * this.radius;
            offsetY = Mathf.Cos(angle) * this.radius;
            if (offsetY < 0f)
            {
                offsetY = -offsetY;
            }
            position.x = Mathf.Clamp(position.x, this.m_StartPos.x - offsetX, this.m_StartPos.x + offsetX);
            position.y = Mathf.Clamp(position.y, this.m_StartPos.y - offsetY, this.m_StartPos.y + offsetY);
            return position;
        }

        private void Update()
        {
            // Writing zero every frame between drags returns both axes to rest after pointer up.
            if (!this.isDragging)
            {
                this.UpdateVirtualAxes(Vector3.zero);
            }
        }

        public void MoveObject(PointerEventData eventData)
        {
            if (!PauseManager.instance.IsPaused)
            {
                this.isDragging = true;
                Vector3 vector = eventData.position;
                // Copying the start's z leaves the offset purely two-dimensional.
                vector.z = this.m_StartPos.z;
                Vector3 position = this.ClampPosition(vector);
                this.UpdateVirtualAxes(position - this.m_StartPos);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Movement answers only drags whose press began at or left of the screen midline, and
            // rotation only those right of it; any other mode never moves.
            if ((this.control == Control.movement) && (this.m_StartPos.x <= (Screen.width / 2)))
            {
                this.MoveObject(eventData);
            }
            else if ((this.control == Control.rotation) && (this.m_StartPos.x > (Screen.width / 2)))
            {
                this.MoveObject(eventData);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Sets the origin that OnDrag tests and MoveObject measures offsets from.
            this.m_StartPos = eventData.position;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            this.isDragging = false;
        }
    }
}
