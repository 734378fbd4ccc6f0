/*
 * Runs both ends of the Top.Common protocol in one process and prints each step. A request is
 * built as JSON, wrapped by GenEncStr and unwrapped by a second ProtocolOperReq through
 * GenJsonStr. Responses take the same path with ProtocolOperRes, once without security and once
 * with DES. Then two ProtocolDHKey objects swap parameters, the DES, Base64 and Md5 helpers
 * round-trip text, a device-kind config goes to XML and back, and names are looked up from
 * deviceKind.xml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Top.Common;
using Top.Common.DeviceKindUtil;
using Top.Common.Helper;
using Top.Common.Protocol;

namespace TopCommon.Example
{
    /// <summary>
    /// Top.Common 示例：请求帧与响应帧、密钥交换、DES、XML 序列化、设备类型
    /// </summary>
    class Program
    {
        /// <summary>
        /// Both sides of the DES exchange and the helper calls use this key, since encoding and
        /// decoding must use the same one.
        /// </summary>
        const string DesKey = "Top12345";

        static void Main()
        {
            // 客户端：构造请求帧，Base64 封装
            ReqFrameEntity<string> request = new ReqFrameEntity<string>();
            request.ProjectShortName = "ORC";
            request.ProtocolName = "GetCompany";
            request.UserToken = "demo-token";
            request.ProtocolData = "种子追溯";
            ProtocolOperReq client = new ProtocolOperReq();
            // FrameJsonStr must be set before GenEncStr, which builds EncStr from it.
            client.FrameJsonStr = JsonConvert.SerializeObject(request);
            client.GenEncStr();
            Console.WriteLine("请求帧: " + client.EncStr);

            // 服务端：解析请求帧
            ProtocolOperReq server = new ProtocolOperReq();
            // Only EncStr is copied across, as it would travel over a wire; GenJsonStr rebuilds
            // FrameJsonStr from it.
            server.EncStr = client.EncStr;
            Console.WriteLine("解析请求: " + server.GenJsonStr());
            ReqFrameEntity<string> received = JsonConvert.DeserializeObject<ReqFrameEntity<string>>(server.FrameJsonStr);
            Console.WriteLine("协议名: " + received.ProtocolName + ", 协议体: " + received.ProtocolData + ", 时间: " + received.TimeStr);

            // 服务端应答，Base64 一次，DES 一次
            foreach (enumSecurityMethod method in new[] { enumSecurityMethod.NoneSecurity, enumSecurityMethod.DES })
            {
                ResFrameEntity<string> response = new ResFrameEntity<string>();
                response.Result = 0;
                response.ResultData = received.ProtocolData + " OK";
                ProtocolOperRes answer = new ProtocolOperRes();
                // The sender picks the method, and the key is set even for NoneSecurity.
                answer.SecurityMethod = method;
                answer.SecurityKey = DesKey;
                answer.FrameJsonStr = JsonConvert.SerializeObject(response);
                answer.GenEncStr();
                Console.WriteLine("响应帧(" + method + "): " + answer.EncStr);

                // The reader never sets SecurityMethod: GenJsonStr takes it from the frame, so the
                // print shows the method the sender used.
                ProtocolOperRes reader = new ProtocolOperRes();
                reader.SecurityKey = DesKey;
                reader.EncStr = answer.EncStr;
                reader.GenJsonStr();
                ResFrameEntity<string> result = JsonConvert.DeserializeObject<ResFrameEntity<string>>(reader.FrameJsonStr);
                Console.WriteLine("解析响应(" + reader.SecurityMethod + "): " + result.Result + ", " + result.ResultData);
            }

            // 密钥交换
            ProtocolDHKey alice = new ProtocolDHKey();
            ProtocolDHKey bob = new ProtocolDHKey();
            // Both parameters are captured before either assignment, so the print shows what each
            // side sent; after the swap both GetPriKey calls return the same key.
            string aliceParam = alice.SwitchParam;
            string bobParam = bob.SwitchParam;
            alice.SwitchParam = bobParam;
            bob.SwitchParam = aliceParam;
            Console.WriteLine("交换参数: " + aliceParam + " / " + bobParam + ", 密钥: " + alice.GetPriKey() + " / " + bob.GetPriKey());

            // DESHelper 与 Md5Helper
            string des = DESHelper.DESEnCode("种子追溯", DesKey);
            Console.WriteLine("DES: " + des + " -> " + DESHelper.DESDeCode(des, DesKey));
            string base64 = DESHelper.ToBase64Str("种子追溯");
            Console.WriteLine("Base64: " + base64 + " -> " + DESHelper.FromBase64Str(base64));
            string hex = Md5Helper.MD5Encrypt("seed trace", DesKey);
            Console.WriteLine("Md5Helper: " + hex + " -> " + Md5Helper.MD5Decrypt(hex, DesKey));
            Console.WriteLine("GenerateKey 长度: " + new Md5Helper().GenerateKey().Length);

            // XML 序列化
            DeviceKindConfigInfo config = new DeviceKindConfigInfo();
            config.VerConfigInfo = new VersionConfigInfo();
            config.VerConfigInfo.Version = "2.0";
            config.VerConfigInfo.UpdateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            config.DeviceKindList = new List<DeviceKindSingleConfigInfo>();
            config.DeviceKindList.Add(new DeviceKindSingleConfigInfo());
            config.DeviceKindList[0].DeviceName = "标签打印机";
            config.DeviceKindList[0].DeviceShortName = "PRN";
            // The file has a fixed name in the temp folder and is overwritten on each run.
            string file = Path.Combine(Path.GetTempPath(), "deviceKind-example.xml");
            SerializationHelper.Save(config, file);
            DeviceKindConfigInfo loaded = SerializationHelper.Load<DeviceKindConfigInfo>(file);
            Console.WriteLine("Save/Load: " + loaded.VerConfigInfo.Version + ", " + loaded.DeviceKindList[0].DeviceName);
            string xml = SerializationHelper.Serialize(loaded);
            // DeSerialize returns object, so its result is cast to the type it was given.
            DeviceKindConfigInfo again = (DeviceKindConfigInfo)SerializationHelper.DeSerialize(typeof(DeviceKindConfigInfo), xml);
            Console.WriteLine("Serialize/DeSerialize: " + xml.Length + " 字符, " + again.DeviceKindList[0].DeviceShortName);

            // deviceKind.xml
            Console.WriteLine("deviceKind.xml 版本: " + DeviceKindUtil.DeviceKindInfo.VerConfigInfo.Version);
            // These lookups use what DeviceKindUtil reads from deviceKind.xml, not the file saved
            // above.
            Console.WriteLine("PDA: " + DeviceKindUtil.GetNameFromShortName("PDA"));
            // An unknown short name gives null, which is replaced here only for printing.
            Console.WriteLine("XYZ: " + (DeviceKindUtil.GetNameFromShortName("XYZ") ?? "(null)"));
        }
    }
}
