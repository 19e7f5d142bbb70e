/*
 * Ragdoll controller for a stick figure built from named child parts. Start looks up each part by
 * child name. OnActiveRig later makes the root and the upper-body parts dynamic, so they fall
 * under physics. The legs are handled through their StickManBody scripts: by default each one
 * rebuilds its body and hinge, and with isContainsLeg false each one loses both. StickManBody
 * calls OnActiveRig when a Line hits any part while isCollisionLine is true.
 */
using UnityEngine;

namespace Mode_2
{
    public class StickMan : MonoBehaviour
    {
        /// <summary>
        /// 头
        /// </summary>
        Transform head;
        /// <summary>
        /// 身体
        /// </summary>
        Transform body;
        /// <summary>
        /// 颈部
        /// </summary>
        Transform neck;

        /// <summary>
        /// 左臂
        /// </summary>
        Transform armL1;
        Transform armL2;

        /// <summary>
        /// 右臂
        /// </summary>
        Transform armR1;
        Transform armR2;

        /// <summary>
        /// 右腿
        /// </summary>
        Transform legR1;
        Transform legR2;

        /// <summary>
        /// 左腿
        /// </summary>
        Transform legL1;
        Transform legL2;

        /// <summary>
        /// When false, StickManBody ignores Line hits on this figure, so the ragdoll is not
        /// activated and no fail handling runs.
        /// </summary>
        [SerializeField]
        public bool isCollisionLine = true;

        /// <summary>
        /// Parts must be looked up here before OnActiveRig is called. Transform.Find returns null
        /// for a child name that does not exist.
        /// </summary>
        private void Start()
        {
            head = this.transform.Find("Head");
            body = this.transform.Find("Body");
            neck = this.transform.Find("Neck");
            armL1 = this.transform.Find("ArmL1");
            armL2 = this.transform.Find("ArmL2");
            armR1 = this.transform.Find("ArmR1");
            armR2 = this.transform.Find("ArmR2");
            legR1 = this.transform.Find("LegR1");
            legR2 = this.transform.Find("LegR2");
            legL1 = this.transform.Find("LegL1");
            legL2 = this.transform.Find("LegL2");
        }

        /// <summary>
        /// Each upper-body part must already carry a Rigidbody2D, because GetComponent is used with
        /// no check. The leg scripts add any body they need themselves.
        /// </summary>
        public void OnActiveRig(bool isContainsLeg = true)
        {
            this.transform.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            head.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            neck.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            body.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            armL1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            armL2.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            armR1.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            armR2.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            // With the default true, the legs are rejoined with hinges and move with the body.
            // With false, their hinge and body are destroyed, so they no longer follow it.
            if (isContainsLeg)
            {
                legL1.GetComponent<StickManBody>().CreatHinge();

                legL2.GetComponent<StickManBody>().CreatHinge();

                legR1.GetComponent<StickManBody>().CreatHinge();

                legR2.GetComponent<StickManBody>().CreatHinge();
            }
            else
            {
                legL1.GetComponent<StickManBody>().DesHingle();
                legL2.GetComponent<StickManBody>().DesHingle();
                legR1.GetComponent<StickManBody>().DesHingle();
                legR2.GetComponent<StickManBody>().DesHingle();
            }
        }
    }
}
