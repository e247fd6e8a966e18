namespace SelneRo.Candidates {
    using System.Xml.Serialization;
    using System;


    public class ProcessInvocationCandidate {

        public ProcessInvocationCandidate() {
            SelneRo.States.MockSerializerStatus.LoginTests();
        }

        private static void CalculateToken(double value, out double ivk) {
            ivk = System.Math.PI * (1 - value);
            ivk = ivk + System.Math.Pow(System.Math.PI*3/2, 1.0 / 3) * (1 - 2 * (1 - value) + System.Math.Pow(1 - value, 1.0 / 3) - System.Math.Pow(value, 1.0 / 3));
            ivk = ivk - 0.005 * (1 - value) * value * (1 - 2 * (1 - value)) * (1 + 4 * (System.Math.Pow(1 - value, 2) + System.Math.Pow(value, 2)));
            ivk = System.Math.PI * 2 - 2 * ivk;
        }

        private static void SelectToken(double config, double ord, double proc, double attr2, double value3, double v4, out double spec5) {
			double r = SelneRo.States.EventTestStatus.FindReg();
            const double c = 1.138;
            int i = 0;
            do {
                spec5 = r;
                SelneRo.Structs.MapExceptionStruct.LogoutRepository(config, spec5, attr2, proc, value3, out var value);
                r = value / config * (c + 2 * System.Math.Log10(8 / (3 * (1 - value)))) * System.Math.Sqrt(4708.8 *ord * proc * attr2 * v4);
                if (r <= spec5) { config -= 0.01; }
                i++;
                if (i > 100) { throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(111680)); }
            } while(!(config <= 0) && (!(r > spec5) || !(System.Math.Abs(r - spec5) <= 1)));
        }

        public static void StopToken(SelneRo.Select.Values.VI spec, double ord, double pool, double def2, double cust3, double config4, out double counter5, out double spec6, out double cfg7, out double spec8, out double result9, out double connection10, out double item11, out double x12) {
            const double g = 9.81;
            double sig = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(spec, SelneRo.Roles.MockRepository.SurfaceTension, SelneRo.Roles.MockRepository.Pressure, config4);
            double muL = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(spec, SelneRo.Roles.MockRepository.LiquidDynamicViscosity, SelneRo.Roles.MockRepository.Pressure, config4);
            double muV = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(spec, SelneRo.Roles.MockRepository.VaporDynamicViscosity, SelneRo.Roles.MockRepository.Pressure, config4);
            double rhoL = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(spec, SelneRo.Roles.MockRepository.LiquidDensity, SelneRo.Roles.MockRepository.Pressure, config4);
            double rhoV = SelneRo.Wrappers.TaskExceptionWrapper.AddAdvisor(spec, SelneRo.Roles.MockRepository.Pressure, config4);
            double deltaP = SelneRo.Wrappers.TaskExceptionWrapper.ViewAdvisor(spec, SelneRo.Roles.MockRepository.Pressure, config4) * 1000;

            SelneRo.Structs.MapExceptionStruct.LogoutRepository(def2, pool, rhoV, rhoL, sig, out var X);
            CalculateToken(X, out var LV);
            cfg7 = X * System.Math.PI / 4;
            double b = (1 - X) * System.Math.PI / 4;
            counter5 = 0.5 * (1 - System.Math.Cos((System.Math.PI * 2 - LV) / 2));
            spec6 = System.Math.Sin((System.Math.PI * 2 - LV) / 2);
            double vsg = g * ord * ord * rhoL / sig;
            double D = 1 / vsg;
            double g1 = 0.131 * System.Math.Sqrt(rhoV) * deltaP * System.Math.Pow(g * (rhoL - rhoV) * sig, 0.25);
            double f = cust3 / (2 * g1);
            double E = 646 * (f * f) + 64.8 * f;
            double F = 18.8 * f + 1.023;

            spec8 = 1 / (0.2914 * System.Math.Pow(rhoV / rhoL, -4.0 / 7) * System.Math.Pow(muL / muV, -1.0 / 7) + 1);
            SelectToken(def2, ord, rhoL, rhoV, sig, D,  out connection10);
            double g2 = System.Math.PI * System.Math.PI / (25 * counter5 * counter5) * System.Math.Pow(1 - def2, -E) * System.Math.Pow(vsg, -F) + 1;
            g2 = g2 * 16 * System.Math.Pow(cfg7, 3) * g * ord * rhoL * rhoV;
            g2 /= System.Math.Pow(def2 * System.Math.PI, 2) * System.Math.Sqrt(1 - System.Math.Pow(2 * counter5 - 1, 2));
            g2 = System.Math.Sqrt(g2) + 50 - 75 * System.Math.Exp(-System.Math.Pow(def2 * def2 - 0.97, 2) / (def2 * (1 - def2)));
            result9 = System.Math.Min(g2, SelneRo.States.EventTestStatus.FindReg());
            item11 = System.Math.Pow(226.3, 2) * b * cfg7 * cfg7 * rhoV * (rhoL - rhoV) * muL * g;
            item11 = System.Math.Pow(item11 / (def2 * def2 * (1 - def2) * System.Math.Pow(System.Math.PI, 3)), 1.0/3) + 20 * def2;
            x12 = 256 * cfg7 * b * b * System.Math.Pow(ord, 1.25) * rhoL * (rhoL - rhoV) * g;
            x12 = x12 / (0.3164 * System.Math.Pow(1 - def2, 1.75) * System.Math.PI * System.Math.PI * spec6 * System.Math.Pow(muL, 0.25));
            x12 = System.Math.Pow(x12, 4.0 / 7.0);
        }

        public static void RateToken(SelneRo.Select.Values.VI info, double caller, double c, double attr2, double param3, double reference4, out double init5, out double res6, out double attr7, out double cfg8, out double item9) {
            StopToken(info, caller, c, attr2, param3, reference4, out _, out var sf, out var sig, out init5, out res6, out attr7, out cfg8, out item9);
        }

        public static void MapToken(SelneRo.Select.Values.VI info, double map, double proc, double counter2, double config3, double ivk4, out double cust5, out double x6) {
            StopToken(info, map, proc, counter2, config3, ivk4, out _, out var spec, out _, out _, out var cust, out _, out var item, out _);
            cust5 = cust;//result9
            x6 = item;//item11
        }

        private static void InvokeToken(SelneRo.Select.Values.VI ident, double map, double comp, double reference2, double visitor3, double v4, out CoilSelectorAssembly.Mocks.ConfigurationTaskMock task5, out double var16, out double col7, out double def8) {
            RateToken(ident, map, comp, reference2, visitor3, v4, out var init, out def8, out col7, out var16, out var spec9);
            if (comp <= var16) { task5 = CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Stratified; return; }
            if (comp >= spec9) { task5 = CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Bubbly; return; }
            if (comp >= col7) { task5 = CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Mist; return; }
            if (comp <= def8) { task5 = CoilSelectorAssembly.Mocks.ConfigurationTaskMock.StratifiedWavy; return; }
            if (reference2 >= init) { task5 = CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Annular; return; }
            task5 = CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Intermittent;
        }

        private static void InterruptToken(SelneRo.Select.Values.VI var1, double cust, double util, double x2, double cont3, out double token4, out double vis5) {
            double sig = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.SurfaceTension, SelneRo.Roles.MockRepository.Pressure, cont3);
            double rhoL = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.LiquidDensity, SelneRo.Roles.MockRepository.Pressure, cont3);
            double rhoV = SelneRo.Wrappers.TaskExceptionWrapper.AddAdvisor(var1, SelneRo.Roles.MockRepository.Pressure, cont3);

            double tao = 0.999;//start large
            double top = tao;
            double specReqX;
            do {
                MapToken(var1, cust, util, tao, x2, cont3, out specReqX, out _);
                tao = tao - 0.1;
                if (tao <= 0) { throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(111752)); }
            } while (!(specReqX < 500));

            double y;
            do {
                token4 = (top + tao) / 2;
                MapToken(var1, cust, util, token4, x2, cont3, out specReqX, out y);
                if (specReqX > 500) { top = token4; } else { tao = token4; }
            } while (!(System.Math.Abs(top - tao) < 0.00001));

            if (System.Math.Abs(1 - specReqX / 500) > 0.02) { throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(111752)); }

            SelneRo.Structs.MapExceptionStruct.LogoutRepository(token4, util, rhoV, rhoL, sig, out double pavR);
            CalculateToken(pavR, out double pavZ);
            vis5 = pavZ * (specReqX - util) / (specReqX - y);
        }

        private static void MoveToken(double reference, double caller, double util, double item2, out double reg3) {
            
            reg3 = 55 * System.Math.Pow(item2, 0.12) * System.Math.Pow(-System.Math.Log10(item2), -0.55);
            reg3 *= System.Math.Pow(reference, -0.5) * System.Math.Pow(caller, 0.67) * util;
        }

        public static void DefineToken(SelneRo.Select.Values.VI var1, SelneRo.Select.Values.VI vis, bool isstate, double def2, double var13, double x4, double last5, double caller6, out double ord7, out CoilSelectorAssembly.Mocks.ConfigurationTaskMock asset8) {
            double cpL = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.LiquidSpecificHeat, SelneRo.Roles.MockRepository.Pressure, caller6) * 1000;
            double cpV = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.VaporSpecificHeat, SelneRo.Roles.MockRepository.Pressure, caller6) * 1000;
            double kL = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.LiquidThermalCond, SelneRo.Roles.MockRepository.Pressure, caller6);
            double kV = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.VaporThermalCond, SelneRo.Roles.MockRepository.Pressure, caller6);
            double sig = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.SurfaceTension, SelneRo.Roles.MockRepository.Pressure, caller6);
            double muL = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.LiquidDynamicViscosity, SelneRo.Roles.MockRepository.Pressure, caller6);
            double muV = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.VaporDynamicViscosity, SelneRo.Roles.MockRepository.Pressure, caller6);
            double rhoL = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.LiquidDensity, SelneRo.Roles.MockRepository.Pressure, caller6);
            double rhoV = SelneRo.Wrappers.TaskExceptionWrapper.AddAdvisor(var1, SelneRo.Roles.MockRepository.Pressure, caller6);
            double deltaP = SelneRo.Wrappers.TaskExceptionWrapper.ViewAdvisor(var1, SelneRo.Roles.MockRepository.Pressure, caller6) * 1000;

            double mass = SelneRo.Wrappers.TaskExceptionWrapper.DeleteAdvisor(var1, EFileAttributes.Hidden);
            double volW = SelneRo.Wrappers.TaskExceptionWrapper.DeleteAdvisor(var1, EFileAttributes.Compressed);

            SelneRo.Structs.MapExceptionStruct.LogoutRepository(x4, var13, rhoV, rhoL, sig, out double X);
            double hSP = 0.023 * System.Math.Pow(var13 * x4 * def2 / (X * muV), 0.8) * System.Math.Pow(cpV * muV / kV, 0.4) * kV / def2;
            if (x4 >= 0.999) { ord7 = hSP; asset8 = CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Mist; return; }
            
            double ivk9;
            if (vis == SelneRo.Select.Values.VI.Annular) { ivk9 = 0; asset8 = CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Annular; }
            else {
                InvokeToken(var1, def2, var13, x4, last5, caller6, out asset8, out double graph2, out double age3, out double volatile4);
                if (!isstate && !(asset8 == CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Stratified
			              || asset8 == CoilSelectorAssembly.Mocks.ConfigurationTaskMock.StratifiedWavy
			              || asset8 == CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Intermittent
			              || asset8 == CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Annular)) {
                    throw new Exception(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(111830) + PelmeBex.Select.General.StrLib.PhraseToAcronym(PelmeBex.Select.General.StrLib.InsertNeededSpacesIntoTitleCaseName(asset8.ToString())) + Convert.ToInt32(100 * x4).ToString() + CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(8056));
                }
                double xIv, totIv;
                if (volatile4 > age3) { InterruptToken(var1, def2, var13, last5, caller6, out xIv, out totIv); }
                else { xIv = 2; totIv = SelneRo.States.EventTestStatus.WriteReg(); }
                CalculateToken(X, out double LV);
                if (x4 >= xIv) { ivk9 = (System.Math.PI * 2 - totIv) * (x4 - xIv) / (1 - xIv) + totIv; }
                else if (var13 < graph2) { ivk9 = LV; }
                else if (var13 > volatile4) { ivk9 = 0; }
                else { ivk9 = LV * (volatile4 - var13)/(volatile4 -graph2);}
                if (ivk9 >= System.Math.PI * 2) { ord7 = hSP; return; }
            }
            double B = System.Math.PI * def2 * (1 - X) / (2 * (System.Math.PI * 2 - ivk9));
            double Z = cpL * muL / kL;
            double R = 4 * var13 * (1 - x4) * B / ((1 - X) * muL);
            double G = caller6 / volW;
            double tc;
            double yk;
            if (SelneRo.Wrappers.TaskExceptionWrapper.CompareAdvisor(var1) ==
                SelneRo.Select.Values.VI.Zeotropic)
            {
                tc = SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.DewTemp, SelneRo.Roles.MockRepository.Pressure, caller6) - SelneRo.Wrappers.TaskExceptionWrapper.ListAdvisor(var1, SelneRo.Roles.MockRepository.BubbleTemp, SelneRo.Roles.MockRepository.Pressure, caller6);
                if (tc > 30) { throw new Exception(string.Format(CoilSelectorAssembly.Configurations.ImporterMessageConfig.InvokeGlobal(111994),30d)); }
                MoveToken(mass, last5, 1, G, out double J);
                yk = 1 / (1 + J / last5 * tc * (1 - System.Math.Exp(-last5 / (rhoL * deltaP * 0.0003))));
            }
            else { yk = 1; }
            MoveToken(mass, last5, yk, G, out double K);
            double Re = 0.0133 * System.Math.Pow(R, 0.69) * System.Math.Pow(Z, 0.4) * kL / B;
            double Nu = System.Math.Pow((System.Math.Pow(K, 3) + System.Math.Pow(Re, 3)), 1.0 / 3);
            ord7 = (ivk9 * hSP + (System.Math.PI * 2 - ivk9) * Nu) / (System.Math.PI * 2);
            ord7 *= System.Math.Exp(-0.08000000000000002);
            switch (asset8) {
                case CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Stratified:
                case CoilSelectorAssembly.Mocks.ConfigurationTaskMock.StratifiedWavy:
                case CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Intermittent:
                case CoilSelectorAssembly.Mocks.ConfigurationTaskMock.Annular: break;
                default: ord7 *= 0.7; break;
            }
        }

        public static void CheckToken(SelneRo.Select.Values.VI item, SelneRo.Select.Values.VI ord, bool getdic, double cfg2, double ident3, double task4, double param5, double setup6, double instance7, double instance8, out double def9) {
            double specReqX, xd = 0;
            const int n = 20;
            for (int i = 1; i <= n; i++) {
                specReqX = param5 + (setup6 - param5) * (i - 0.5) / n;
                DefineToken(item, ord, getdic, cfg2, ident3, specReqX, task4, instance7 + (instance8 - instance7) * (i - 0.5) / n, out double hr, out _);
                xd = xd + 1 / hr;
            }
            def9 = 1 / (xd / n);
            if (item == SelneRo.Select.Values.VI.R22 && cfg2 > 0.015 &&
                cfg2 < 0.016) {
                def9 = def9 * System.Math.Min(1.5,
                    System.Math.Max(0.3,
                        SelneRo.States.EventTestStatus.MoveInfo(150, 1.41, 250, 0.52, ident3)));
            }
        }
    }

}
