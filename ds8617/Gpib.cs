/*
 * Wraps the GPIB ActiveX control for one session. The constructor sets the transfer options, binds
 * the device name DS8617 to address 4, opens the board and sends IFC and REN, and Dispose closes
 * the board. Setup failures are collected as text in ErrorMessage rather than thrown. A static
 * parser turns numeric reply text into a double.
 */
using System;
using System.Windows.Forms;

namespace ds8617{
    class Gpib : IDisposable {
        private AxGPC43044Lib.AxIfxGpibAdv axIfxGpibAdv1;

        private string _errorMessage = "";

        public Gpib(AxGPC43044Lib.AxIfxGpibAdv instance) {
            _errorMessage = "";
            this.axIfxGpibAdv1 = instance;

            // Async Transferb
            axIfxGpibAdv1.AsyncTransfer = false;

            // Transfer TimeOt
            axIfxGpibAdv1.TransferTimeOut = 50;

            // Device Address
            axIfxGpibAdv1.DeviceAddress1 = 4;

            // Pseudo Device
            axIfxGpibAdv1.DeviceName1 = "DS8617";

            // Send Delimiter
            axIfxGpibAdv1.SendDelimiter1 = 7;

            // Receive Delimiter
            axIfxGpibAdv1.RecvDelimiter1 = 7;


            // Board Open
            int ret = axIfxGpibAdv1.Open();
            // Setup continues after a failed open, and each failing step appends its own line.
            if( ret < 0 ){
                _errorMessage += "OpenError:" + ret + "\r\n";
            }

            // set ifc
            ret = axIfxGpibAdv1.SetIfc();
            if( ret < 0 ){
                _errorMessage += "IfcError:" + ret + "\r\n";
            }
            

            // set ren
            ret = axIfxGpibAdv1.SetRen();
            if( ret < 0 ){
                _errorMessage += "RenError:" + ret + "\r\n";
            }
        }

        /// <summary>
        /// Delegates to Dispose, whose null check makes a second call do nothing, so an explicit
        /// Dispose followed by finalization closes the control once.
        /// </summary>
        ~Gpib() {
            Dispose();
        }
     
        public void Dispose(){
            if( axIfxGpibAdv1 != null ){
                axIfxGpibAdv1.Close();
                axIfxGpibAdv1 = null;                
            }
        }
        public string ErrorMessage{
            get{
                return _errorMessage;
            }
        }

        /// <summary>
        /// Parses an optional sign, digits, an optional fraction and an optional exponent, stopping
        /// at the first character that fits none of them. The appended space acts as a sentinel, so
        /// reading one past the text stays in range. Example: -1.5E-3 gives 1, then 1.5, then
        /// exponent -3, giving 0.0015, which is negated to -0.0015. Empty text, or text starting
        /// with a letter or a space, yields 0; trailing units are ignored.
        /// </summary>
        public static double AnalyzeResponseFloat(string arg) {
            var pstr = arg + " ";
            double val = 0;
            bool minusFlag = false;

            var pos = 0;

            // check symbol
            if( pstr[pos] == '+' ){
                ++pos;
                minusFlag = false;
            }
            if (pstr[pos] == '-')
            {
                ++pos;
                minusFlag = true;
            }            

            while (char.IsDigit(pstr, pos))
            {
                val = val * 10 + (pstr[pos++] - '0');
            }

            // 小さい方
            if (pstr[pos] == '.')
            {
                ++pos;
                double unit = 0.1;
                while (char.IsDigit(pstr, pos))
                {
                    val += (pstr[pos++] - '0') * unit;
                    unit *= 0.1;
                }
            }

            // 指数


            if (pstr[pos] == 'e' || pstr[pos] == 'E')
            {
                ++pos;

                double e = 0;
                bool expminusFlag = false;

                // check symbol
                if (pstr[pos] == '+')
                {
                    ++pos;
                    expminusFlag = false;
                }
                if (pstr[pos] == '-')
                {
                    ++pos;
                    expminusFlag = true;
                }

                while (char.IsDigit(pstr, pos))
                {
                    e = e * 10 + (pstr[pos++] - '0');
                }

                if (expminusFlag)
                {
                    e = -e;//マイナス記号あれば、マイナス
                }


                val *= Math.Pow(10, e);
            }

            if (minusFlag)
            {
                val = -val;//マイナス記号あれば、マイナス
            }
            return val;

        }

    }
    
}
