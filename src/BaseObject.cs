using System.Collections.Generic;
using System.Drawing;


namespace ROIEdit
{
    /// <summary>
    /// Contract for every editable shape: hit-testing, intersection with a selection region,
    /// drawing under zoom and pan, mouse handling and point export.
    /// </summary>
    public abstract class BaseObject
    {
        /// <summary>
        /// 判斷特定點位置是否在物件範圍裡
        /// </summary>
        /// <param name="pt">點位置</param>
        /// <returns></returns>
        public abstract bool Contain(Point pt);
        /// <summary>
        /// 判斷是否有交集
        /// </summary>
        public abstract bool IsIntersect(Region reg, Graphics g);
        /// <summary>
        /// 繪製到畫布
        /// </summary>
        public abstract void Draw(Graphics g, double scale, Point offset);
        /// <summary>
        /// 處理滑鼠按下事件
        /// </summary>
        public abstract void MouseDown(object sender, Point pt);
        /// <summary>
        /// 處理滑鼠移動事件
        /// </summary>
        public abstract void MouseMove(object sender, Point pt);
        /// <summary>
        /// 處理滑鼠放開事件
        /// </summary>
        public abstract void MouseUp(object sender, Point pt);
        /// <summary>
        /// 取得座標集合
        /// </summary>
        /// <returns></returns>
        public abstract List<Point> GetPoints();
    }
}
