/*
 * Models an ideal-gas state whose pressure, volume and temperature obey p·V = n·R·T, with n, R and
 * Gamma read from Cycle. Each constructor and change method sets the three values, then caches p·V
 * and p·V^Gamma, which the isotherm and adiabat helpers use to find other points on the curves
 * through this state. The process, next, prev, Q, W and U fields are only reset here. Point puts
 * the state on a chart with volume as X and pressure as Y.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest {
    public enum ProcessType { Undefined=0, ConstV, ConstP, ConstQ, ConstT, Isoline, Defined, Any };

    /// <summary>
    /// Being a struct, assigning it to a variable copies it, so Change or Clear on that copy leaves
    /// the original untouched.
    /// </summary>
    public struct GasState {
        double temperature;
        double pressure;
        double volume;
        /// <summary>
        /// p·V^Gamma, constant along the adiabat through this state.
        /// </summary>
        double pVconst;
        double nRT;

        public ProcessType process;
        public int next, prev;

        public double Q, W, U;
        public double NRT { get { return nRT; }}
        public double PVconst { get { return pVconst; }}
        
        public double V { get { return volume; }}
        public double p { get { return pressure; }}
        public double T { get { return temperature; }}

        public PointF Point { get { return new PointF((float)volume, (float)pressure); }}

        public static double Pressure(double V, double T) {
            return Cycle.GasQuantity * Cycle.R * T / V;
        }

        public static double Volume(double p, double T) {
            return Cycle.GasQuantity * Cycle.R * T / p;
        }

        public static double Temperature(double p, double V) {
            return p * V / Cycle.GasQuantity / Cycle.R;
        }

        /// <summary>
        /// Isotherm through this state: with p·V = 2000, IsothermeP(4) gives 500.
        /// </summary>
        public double IsothermeP(double V) {
            return this.nRT / V;
        }

        public double IsothermeV(double p) {
            return this.nRT / p;
        }

        /// <summary>
        /// Solves p·V^Gamma = pVconst for p; AdiabateV inverts it with the 1/Gamma root.
        /// </summary>
        public double AdiabateP(double V) {
            return this.pVconst / Math.Pow(V, Cycle.Gamma);
        }

        public double AdiabateV(double p) {
            return Math.Pow(this.pVconst / p, 1 / Cycle.Gamma);
        }

        public double AdiabateT(double V) {
            double p = this.pVconst / Math.Pow(V, Cycle.Gamma);
            return Temperature(p, V);
        }

        /// <summary>
        /// Volume on this adiabat at temperature T: putting p = nRT/V into p·V^Gamma = pVconst
        /// gives V^(Gamma-1) = pVconst/(nRT), so Gamma must differ from 1.
        /// </summary>
        public double AdiabateVT(double T) {
            double T2 = this.pVconst / (Cycle.GasQuantity * Cycle.R * T);
            double V1 = Math.Pow(T2, 1 / (Cycle.Gamma - 1));

            return V1;
        }

        /// <summary>
        /// Pressure on this adiabat at temperature T, from p^(Gamma-1) = (nRT)^Gamma / pVconst.
        /// </summary>
        public double AdiabatePT(double T) {
            double T1 = Cycle.GasQuantity * Cycle.R * T;
            double p1 = Math.Pow(T1, Cycle.Gamma / (Cycle.Gamma - 1)) / Math.Pow(this.pVconst, 1 / (Cycle.Gamma - 1));

            return p1;
        }

        public double IsobareV(double T) {
            return Cycle.GasQuantity * Cycle.R * T / pressure;
        }

        public double IsochoreP(double T) {
            return Cycle.GasQuantity * Cycle.R * T / volume;
        }

        /// <summary>
        /// Starts at a fixed pressure of 100000 and derives volume from T, so nRT here comes from
        /// n·R·T rather than p·V.
        /// </summary>
        public GasState(double T) {
            pressure = 100000;
            temperature = T;

            nRT = Cycle.GasQuantity * Cycle.R * T;
            volume = nRT / pressure;
            pVconst = pressure * Math.Pow(volume, Cycle.Gamma);

            process = ProcessType.Undefined;
            next = prev = 0;

            Q = W = U = 0;
        }

        public GasState(double p, double V) {
            pressure = p;
            volume = V;

            nRT = p * V;
            temperature = nRT / Cycle.GasQuantity / Cycle.R;
            pVconst = pressure * Math.Pow(volume, Cycle.Gamma);

            process = ProcessType.Undefined;
            next = prev = 0;

            Q = W = U = 0;
        }

        /// <summary>
        /// Zero marks the unknown: T == 0 derives T from p and V; otherwise V == 0 derives V from p
        /// and T; otherwise p is recomputed from V and T and the p argument is ignored. So (p, 0,
        /// T) keeps p and T and solves V.
        /// </summary>
        public GasState(double p, double V, double T) {
            if(T == 0) {
                pressure = p;
                volume = V;
                temperature = p * V / Cycle.GasQuantity / Cycle.R;
            }
            else if(V == 0) {
                pressure = p;
                temperature = T;
                volume = Cycle.GasQuantity * Cycle.R * T / p;
            }
            else {
                volume = V;
                temperature = T;
                pressure = Cycle.GasQuantity * Cycle.R * T / V;
            }
           
            nRT = pressure * volume;
            pVconst = pressure * Math.Pow(volume, Cycle.Gamma);

            process = ProcessType.Undefined;
            next = prev = 0;

            Q = W = U = 0;
        }

        public void Clear() {
            pressure = 0; volume = 0; nRT = 0; temperature = 0; pVconst = 0;
            process =  ProcessType.Undefined;
            next = prev = 0;

            Q = W = U = 0;
        }

        /// <summary>
        /// Moves to a new p and V and refreshes the caches; unlike the constructors it keeps
        /// process, links and Q, W, U.
        /// </summary>
        public void Change(double p, double V) {
            pressure = p;
            volume = V;

            nRT = p * V;
            temperature = nRT / Cycle.GasQuantity / Cycle.R;
            pVconst = pressure * Math.Pow(volume, Cycle.Gamma);
        }

        /// <summary>
        /// Reads volume from X and pressure from Y, the reverse of Point.
        /// </summary>
        public void Change(PointF point) {
            pressure = point.Y;
            volume = point.X;

            nRT = pressure * volume;
            temperature = nRT / Cycle.GasQuantity / Cycle.R;
            pVconst = pressure * Math.Pow(volume, Cycle.Gamma);
        }

        public void ChangePVT(double p, double V, double T) {
            if(T == 0) {
                pressure = p;
                volume = V;
                temperature = p * V / Cycle.GasQuantity / Cycle.R;
            }
            else if(V == 0) {
                pressure = p;
                temperature = T;
                volume = Cycle.GasQuantity * Cycle.R * T / p;
            }
            else {
                volume = V;
                temperature = T;
                pressure = Cycle.GasQuantity * Cycle.R * T / V;
            }

            nRT = pressure * volume;
            pVconst = pressure * Math.Pow(volume, Cycle.Gamma);
        }
    }
}
