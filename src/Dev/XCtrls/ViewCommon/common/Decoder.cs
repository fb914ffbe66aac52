/*
 * Decodes compressed video frames on a background thread through the native DecoderLib functions.
 * Callers queue frames with PushVideoFrameToQueue and start the worker with RunDecoderThread. Each
 * decoded buffer arrives with its source frame through the SendDecodedFrame delegate, which runs
 * on the worker thread. ExecuteDecoding keeps one native decoder handle and recreates it when
 * codec, width or height change. DecodeFrame then pushes the input and pulls a picture into a
 * 16-byte aligned region of a managed buffer, and Dispose aborts the worker and releases the
 * native handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CommonLib;
using System.Threading;

namespace DllSearchViewMan
{
    public class Decoder : IDisposable
    {

        // Video
        [DllImport("DecoderLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DEC_CreateVideo(int nDecType, int nWidth, int nHeight, int nFourCC, IntPtr pInBuf, int nInLength);

        [DllImport("DecoderLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void DEC_Release(IntPtr hDecID);

        [DllImport("DecoderLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DEC_PushVideo(IntPtr hDecID, IntPtr pInBuf, int nInLength, int nFrameType, bool bDeinteraced, bool bDeblocking);

        [DllImport("DecoderLib.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int DEC_GetVideo(IntPtr hDecID, int nPitch, IntPtr pOutBuf, int nDevide, int nInterlaceScan, ref int pnOutLength, int nFourCC);

   


        public delegate void Dele_SendDecodedFrame(byte[] buffer, VideoFrame originalFrame);
        /// <summary>
        /// Invoked on the decoding thread; when it is null, queued frames are still dequeued but
        /// dropped without decoding.
        /// </summary>
        public Dele_SendDecodedFrame SendDecodedFrame = null;

        Queue<VideoFrame> m_decodingQueue = new Queue<VideoFrame>();
        Thread m_decodingThread = null;
        bool m_bRunThread = false;

        CODEC_TYPE m_currentCodecType = CODEC_TYPE.CODEC_UNAVAIL;
        ushort m_currentWidth = 0;
        ushort m_currentHeight = 0;

        IntPtr m_VideoDecoderHandle = IntPtr.Zero;

        public Decoder()
        {
            // The thread is created once here, and a Thread can be started only once, so a second
            // RunDecoderThread call throws ThreadStateException.
            m_decodingThread = new Thread(new ThreadStart(Decoding));
        }

        public void Dispose()
        {
            Release();
        }

        public void PushVideoFrameToQueue(VideoFrame frame)
        {
            lock (m_decodingQueue)
            {
              
                m_decodingQueue.Enqueue(frame);
            
            }
        }

        public int GetQueueCount()
        {
            return m_decodingQueue.Count;
        }

        public VideoFrame PopVideoFrameFromQueue()
        {
            lock (m_decodingQueue)
            {
                
                if (m_decodingQueue.Count > 0)
                {
                    VideoFrame frame = m_decodingQueue.Dequeue();
                    return frame;
                }

            }

            return null;
        }

        public void RunDecoderThread()
        {
            m_bRunThread = true;
            m_decodingThread.Start();
        }

        public void StopDecoderThread()
        {
            // Only clears the flag; the worker leaves its loop after the current iteration, at
            // most one frame and a 10 ms sleep later.
            m_bRunThread = false;
        }

        /// <summary>
        /// Aborts and joins the worker before freeing the native decoder handle.
        /// </summary>
        private void Release()
        {
            if (m_decodingThread.ThreadState != ThreadState.Aborted)
            {
                m_decodingThread.Abort();
            }

            if (m_decodingThread.IsAlive)
            {
                m_decodingThread.Join();
            }

            DEC_Release(m_VideoDecoderHandle);
        }

        private void Decoding()
        {
            while (m_bRunThread)
            {
                VideoFrame currentFrame = PopVideoFrameFromQueue();
                if (currentFrame != null)
                {
                    if (SendDecodedFrame != null)
                        SendDecodedFrame(ExecuteDecoding(currentFrame.m_nCodecType, currentFrame.m_nWidth, currentFrame.m_nHeight, currentFrame.m_btFrame, currentFrame.m_nFrameType), currentFrame);
                }
                // The sleep follows every iteration, including ones that decoded a frame, so the
                // worker handles at most about 100 frames per second.
                Thread.Sleep(10);
            }
        }

        public byte[] ExecuteDecoding(CODEC_TYPE codecType, ushort width, ushort height, byte[] btFrame, FRAME_TYPE frameType)
        {
            byte[] btOutFrame = null;
            int nAlignOffset = 0;

            // The cached codec starts as CODEC_UNAVAIL and the size as 0 by 0, so the first real
            // frame creates the decoder; later frames reuse it until one of these three values
            // changes.
            if (codecType != m_currentCodecType || width != m_currentWidth || height != m_currentHeight)
            {
                if (m_VideoDecoderHandle != IntPtr.Zero)
                {
                    DEC_Release(m_VideoDecoderHandle);
                }

                int nDecoderType;

                // AVC1, H264 and X264 share one decoder type, RX64 and MP42 share another, and any
                // unlisted codec passes 0.
                switch (codecType)
                {
                    case CODEC_TYPE.CODEC_AVC1:
                        nDecoderType = 8;
                        break;
                    case CODEC_TYPE.CODEC_H264:
                        nDecoderType = 8;
                        break;
                    case CODEC_TYPE.CODEC_X264:
                        nDecoderType = 8;
                        break;
                    case CODEC_TYPE.CODEC_RX64:
                        nDecoderType = 7;
                        break;
                    case CODEC_TYPE.CODEC_MP42:
                        nDecoderType = 7;
                        break;
                    case CODEC_TYPE.CODEC_H265:
                        nDecoderType = 9;
                        break;
                    case CODEC_TYPE.CODEC_THEO:
                        nDecoderType = 6;
                        break;
                    case CODEC_TYPE.CODEC_MJPG:
                        nDecoderType = 3;
                        break;
                    default:
                        nDecoderType = 0;
                        break;
                }

                m_VideoDecoderHandle = DEC_CreateVideo(nDecoderType, width, height, (int)FOURCC('Y', 'V', '1', '2'), IntPtr.Zero, 0);

                m_currentCodecType = codecType;
                m_currentWidth = width;
                m_currentHeight = height;
            }

            if ((btOutFrame == null) || (btOutFrame.Length != (width * height * 4 + 15)))
            {
                unsafe
                {
                    if (btOutFrame == null)
                    {
                        // Sized for a planar YV12 picture of width*height*3/2 bytes plus 15 spare
                        // bytes for alignment, so 640x480 gives 460800 + 15 = 460815.
                        btOutFrame = new byte[width * height * 3 / 2 + 15];
                    }
                    else
                    {
                        Array.Resize(ref btOutFrame, width * height * 3 / 2 + 15);
                    }
                    fixed (byte* pFrameBase = btOutFrame)
                    {
                        int nSrcOut = (int)pFrameBase;
                        // Rounds the pinned address up to the next multiple of 16: an address
                        // ending in 0x08 gives an offset of 8, and one already aligned gives 0.
                        int nDstOut = (nSrcOut + 15) & ~0x0f;

                        nAlignOffset = (int)(nDstOut - nSrcOut);
                    }
                }
            }
            


            // The length passed in leaves out the 15 alignment bytes, and the result is copied
            // from the aligned offset on; for 640x480 with offset 8, the returned array holds
            // 460807 bytes.
            DecodeFrame(m_VideoDecoderHandle, btFrame, btOutFrame, btOutFrame.Length - 15, width, frameType);
            byte[] btTmp = new byte[btOutFrame.Length - nAlignOffset];
            Array.Copy(btOutFrame, nAlignOffset, btTmp, 0, btOutFrame.Length - nAlignOffset);

            return btTmp;
        }

        public uint FOURCC(char ch1, char ch2, char ch3, char ch4)
        {
            unsafe
            {
                // Packs the first character into the lowest byte, so 'Y','V','1','2' (0x59, 0x56,
                // 0x31, 0x32) becomes 0x32315659.
                return (uint)ch1 |
                        (((uint)ch2) << 8) |
                        (((uint)ch3) << 16) |
                        (((uint)ch4) << 24);
            }
        }

        private void DecodeFrame(IntPtr videoDecoderHandle, byte[] btInBuf, byte[] btOutFrame, int nOutLength, ushort nWidth, FRAME_TYPE nFrameType)
        {


            // A null input skips both native calls, leaving the zero-filled output buffer as the
            // returned picture.
            if (btInBuf != null)
            {
                IntPtr pInFrame;

                unsafe
                {
                    if (btInBuf != null)
                    {
                        fixed (byte* p = btInBuf)
                        {
                            pInFrame = new IntPtr(p);
                            DEC_PushVideo(videoDecoderHandle, pInFrame, btInBuf.Length, (int)nFrameType, false, false);
                        }
                    }


                    fixed (byte* pFrameBase = btOutFrame)
                    {
                        int nSrcOut = (int)pFrameBase;
                        // Recomputes the 16-byte alignment under this pin instead of taking the
                        // offset found in ExecuteDecoding.
                        int nDstOut = (nSrcOut + 15) & ~0x0f;

                        int nAlignOffset = (int)(nDstOut - nSrcOut);

                        byte* pOutTmp = pFrameBase + nAlignOffset;
                        IntPtr pOutTmp2 = new IntPtr(pOutTmp);

                        DEC_GetVideo(videoDecoderHandle, nWidth * 4, pOutTmp2, 1, 0, ref nOutLength, (int)FOURCC('Y', 'V', '1', '2'));
                    }
                }
            }
        }
    }
}
