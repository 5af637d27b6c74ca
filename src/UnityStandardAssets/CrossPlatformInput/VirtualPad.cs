/*
 * Drives an on-screen joystick whose knob is joyObj. Start stores the knob's starting position as
 * a fixed pad centre and registers or reuses the two named virtual axes. Each drag moves the knob
 * to the pointer, clamped to radius around that centre, and writes the scaled, dead-zoned offset
 * to the axes. While no drag is active, Update zeroes the axes and snaps the knob back to the
 * centre every frame. Drags are ignored while PauseManager reports a pause.
 */
namespace UnityStandardAssets.CrossPlatformInput
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class VirtualPad : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IDragHandler
    {
        private bool isDragging;
        public Transform joyObj;
        private Vector3 m_LocalStartPos;
        private CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxis;
        private CrossPlatformInputManager.VirtualAxis m_VerticalVirtualAxis;
        private Vector3 m_StartPos;
        public float deadZone = 0.2f;
        public string horizontalAxisName = "Horizontal";
        /// <summary>
        /// Knob travel limit, in the same units as joyObj.position; the scaling divides offsets by
        /// radius × 0.66, which is 39.6 at the default.
        /// </summary>
        public float radius = 60f;
        public string verticalAxisName = "Vertical";

        private void Start()
        {
            // Pointer screen positions are compared directly with this world position, so the pad
            // works only where the two share units.
            this.m_StartPos = this.joyObj.position;
            this.m_LocalStartPos = this.joyObj.localPosition;
            this.CreateVirtualAxes();
        }

        private Vector3 ClampPosition(Vector3 position)
        {
            float offsetX;
            float offsetY;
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

        private void CreateVirtualAxes()
        {
            // Reusing an axis already registered under this name makes this pad update the same
            // axis object other readers see.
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
                // At a full 60 deflection an axis reads about 1.52, and the 0.2 dead zone zeroes
                // offsets under 7.92 on each axis.
                axes /= this.radius * 0.66f;
            }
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

        private void Update()
        {
            if (!this.isDragging)
            {
                this.UpdateVirtualAxes(Vector3.zero);
                // Snaps the knob back to the centre every frame until the next drag.
                this.joyObj.position = this.m_StartPos;
            }
        }

        public void OnDrag(PointerEventData data)
        {
            if (!PauseManager.instance.IsPaused)
            {
                this.isDragging = true;
                Vector3 vector = data.position;
                vector.z = this.m_StartPos.z;
                Vector3 position = this.ClampPosition(vector);
                this.UpdateVirtualAxes(position - this.m_StartPos);
                // The knob follows the clamped point, so it stays within radius of the centre.
                this.joyObj.position = position;
            }
        }

        /// <summary>
        /// Left empty, so the centre stays where Start placed it, whereas SwipeControl moves its
        /// origin on each press.
        /// </summary>
        public void OnPointerDown(PointerEventData data)
        {
        }

        public void OnPointerUp(PointerEventData data)
        {
            this.isDragging = false;
        }
    }
}
