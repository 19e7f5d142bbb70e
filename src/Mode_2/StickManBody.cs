/*
 * Lets a stick-figure part be taken off its joint and put back. Start records the hinge's
 * connected body and both anchors. CreatHinge uses that record to add back a missing body and
 * hinge and reconnect them, while DesHingle destroys both. A Line hitting the part sets the whole
 * figure to ragdoll and, once per level, runs the level's fail handling.
 */
using UnityEngine;

namespace Mode_2
{
    /// <summary>
    /// 火柴人身体
    /// </summary>
    public class StickManBody : MonoBehaviour
    {
        /// <summary>
        /// 绑定节点
        /// </summary>
        [SerializeField]
        Transform attachObj;

        /// <summary>
        /// 关节锚点
        /// </summary>
        [SerializeField]
        private Vector2 anchor;

        /// <summary>
        /// 链接节点锚点
        /// </summary>
        [SerializeField]
        private Vector2 connectAnchor;

        /// <summary>
        /// Start needs an existing HingeJoint2D with a connected body. The values kept here let
        /// CreatHinge restore the same joint after DesHingle has removed it.
        /// </summary>
        private void Start()
        {
            //记录一些铰链连接关系
            attachObj = GetComponent<HingeJoint2D>().connectedBody.transform;
            anchor = GetComponent<HingeJoint2D>().anchor;
            connectAnchor = GetComponent<HingeJoint2D>().connectedAnchor;
        }

        /// <summary>
        /// 创建铰链
        /// </summary>
        public void CreatHinge()
        {
            //给自身刚体
            Rigidbody2D rigidbody = ExtendTool.AddMissingComponent<Rigidbody2D>(this.gameObject);
            // useAutoMass makes Unity compute the body's mass from its colliders' area and
            // density.
            rigidbody.useAutoMass = true;
            rigidbody.bodyType = RigidbodyType2D.Dynamic;

            //给自身铰链
            HingeJoint2D hingeJoint2D = ExtendTool.AddMissingComponent<HingeJoint2D>(this.gameObject);

            //绑定刚体
            hingeJoint2D.connectedBody = ExtendTool.AddMissingComponent<Rigidbody2D>(attachObj.gameObject);

            //记录一下关系
            hingeJoint2D.anchor = anchor;
            // Reapplies the anchors recorded in Start, so the rebuilt hinge pivots at the same
            // points as the original.
            hingeJoint2D.connectedAnchor = connectAnchor;
        }

        /// <summary>
        /// 销毁铰链
        /// </summary>
        public void DesHingle()
        {
            //销毁连接组件
            Rigidbody2D rigidbody = this.GetComponent<Rigidbody2D>();
            HingeJoint2D hingeJoint2D = this.GetComponent<HingeJoint2D>();

            // Both components are checked first, because this can run when the hinge or body is
            // already gone.
            if (hingeJoint2D) {
                Destroy(hingeJoint2D);
            }

            if (rigidbody) {
                Destroy(rigidbody);
            }
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (collision.gameObject.name.Equals("Line"))
            {
                if (!this.GetComponentInParent<StickMan>().isCollisionLine)
                {
                    return;
                }
                this.GetComponentInParent<StickMan>().OnActiveRig();
                // The level is found scene-wide rather than through the parent chain. The ragdoll
                // is activated even when the level has already ended; only the fail handling is
                // skipped.
                LvBase baseLv = FindObjectOfType<LvBase>();

                if (baseLv.isGameEnd)
                {
                    return;
                }

                baseLv.isGameEnd = true;
                baseLv.OnFailEvent();
            }
        }
    }
}
