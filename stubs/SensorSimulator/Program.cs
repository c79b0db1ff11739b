// SensorSimulator: USB接続のPV電流センサーの代役(スタンドイン)です。実機ではありません。
// 使い方とオプションは SimulatedSensor.cs の先頭を参照してください。
using System;
using System.Linq;
using System.Threading;

namespace SensorSimulator
{
    /// <summary>
    /// センサー代役のコンソールプログラム
    /// </summary>
    public static class Program
    {
        #region メソッド

        /// <summary>
        /// 起動: SensorSimulator.exe PORT [key=value ...]。標準入力の unplug / plug / bsl でUSB状態を変える
        /// </summary>
        /// <param name="args">ポートとオプション</param>
        /// <returns>終了コード</returns>
        public static int Main(string[] args)
        {
            int port;
            SimulatedSensor sensor;
            try
            {
                if (args.Length < 1 || !int.TryParse(args[0], out port))
                {
                    throw new ArgumentException("ポートがありません");
                }
                sensor = new SimulatedSensor(args.Skip(1));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("使い方: SensorSimulator.exe PORT [id=ABCDEF123456] [ip=192168001010] [url=example.com] [fw=Ver1.000] "
                    + "[wver=Ver1.000] [type=SSM-SIMULATOR] [dir=0000] [currents=L1,L2,U,M] [ap=SSID:05:passphrase ...]");
                return 2;
            }

            using (sensor)
            {
                sensor.Publish(port);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    switch (line.Trim())
                    {
                        case "unplug": sensor.UsbState = SimulatedSensor.UsbUnplugged; break;
                        case "plug": sensor.UsbState = SimulatedSensor.UsbHidCdc; break;
                        case "bsl": sensor.UsbState = SimulatedSensor.UsbBsl; break;
                        case "": break;
                        default: Console.WriteLine("unplug / plug / bsl のいずれかです: {0}", line); break;
                    }
                }
                // 標準入力が閉じても止められるまで動き続ける
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        #endregion
    }
}
