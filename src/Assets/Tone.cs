/*
 * Holds one recorded note event and formats it as a text line for the recording file. Each event
 * has a time in milliseconds, an On or Off flag, a channel, and the values n and v.
 */
using UnityEngine;
namespace Assets {
    class Tone {
        private float miliseconds;
        private bool isOn;

        private int chanel;
        private int n;
        private int v;

        public Tone(float ms, bool isOn, int ch, int n, int v) {
            miliseconds = ms;
            this.isOn = isOn;

            chanel = ch;
            this.n = n;
            this.v = v;
        }

        /// <summary>
        /// Copy constructor that copies every field through the private getters.
        /// </summary>
        public Tone (Tone tone) {
            miliseconds = tone.GetMiliseconds();
            isOn = tone.GetIsOn();
            chanel = tone.GetChanel();
            v = tone.GetV();
            n = tone.GetN();
        }

        private float GetMiliseconds() {
            return miliseconds;
        }

        private int GetN() {
            return n;
        }

        private int GetV() {
            return v;
        }

        private int GetChanel() {
            return chanel;
        }

        private bool GetIsOn() {
            return isOn;
        }

        /// <summary>
        /// For example, 1234 ms, on, channel 1, n=60 and v=80 give "1234 On ch=1 n=60 v=80".
        /// </summary>
        public string GetToneInTextForm () {
            if (isOn == true) {
                return miliseconds + " On ch=" + chanel + " n=" + n + " v=" + v;
            } else {
                return miliseconds + " Off ch=" + chanel + " n=" + n + " v=" + v;
            }
        }

        internal void SetNewMsValue(float ms) {
            miliseconds = ms;
        }

        internal void ChangeIsOn() {
            this.isOn = !isOn;
        }
    }
}
