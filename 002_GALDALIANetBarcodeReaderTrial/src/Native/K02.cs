namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Barcodeオブジェクト
    /// </summary>
    public class K02
    {
        /// <summary>
        /// バーコードの値
        /// </summary>
        private string data;

        /// <summary>
        /// 向き
        /// </summary>
        private int rotation;

        /// <summary>
        /// １点目のＸ座標
        /// </summary>
        private float x1;

        /// <summary>
        /// １点目のＹ座標
        /// </summary>
        private float y1;

        /// <summary>
        /// ２点目のＸ座標
        /// </summary>
        private float x2;

        /// <summary>
        /// ２点目のＹ座標
        /// </summary>
        private float y2;

        /// <summary>
        /// ３点目のＸ座標
        /// </summary>
        private float x3;

        /// <summary>
        /// ３点目のＹ座標
        /// </summary>
        private float y3;

        /// <summary>
        /// ４点目のＸ座標
        /// </summary>
        private float x4;

        /// <summary>
        /// ４点目のＹ座標
        /// </summary>
        private float y4;

        /// <summary>
        /// バーコードの値
        /// </summary>
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// バーコードの向き
        /// </summary>
        public int Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// 1点目のＸ座標
        /// </summary>
        public float X1
        {
            get { return x1; }
            set { x1 = value; }
        }

        /// <summary>
        /// １点目のＹ座標
        /// </summary>
        public float Y1
        {
            get { return y1; }
            set { y1 = value; }
        }

        /// <summary>
        /// ２点目のＸ座標
        /// </summary>
        public float X2
        {
            get { return x2; }
            set { x2 = value; }
        }

        /// <summary>
        /// ２点目のＹ座標
        /// </summary>
        public float Y2
        {
            get { return y2; }
            set { y2 = value; }
        }

        /// <summary>
        /// ３点目のＸ座標
        /// </summary>
        public float X3
        {
            get { return x3; }
            set { x3 = value; }
        }

        /// <summary>
        /// ３点目のＹ座標
        /// </summary>
        public float Y3
        {
            get { return y3; }
            set { y3 = value; }
        }

        /// <summary>
        /// ４点目のＸ座標
        /// </summary>
        public float X4
        {
            get { return x4; }
            set { x4 = value; }
        }

        /// <summary>
        /// ４点目のＹ座標
        /// </summary>
        public float Y4
        {
            get { return y4; }
            set { y4 = value; }
        }
    }
}
