/*
 * Keeps an optional ErrorProvider reference and offers a static check that walks the provider's
 * container controls depth-first for any error message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelmeRex.GuiUtil.ControlTools
{
    public class ValidByErrorProvider
    {
        protected ErrorProvider ref_errprov;

        public ValidByErrorProvider()
        {
            ref_errprov = null;
        }

        public ValidByErrorProvider(ErrorProvider ep)
        {
            ref_errprov = ep;
        }

        public ErrorProvider RefErrProvider
        {
            get { return ref_errprov; }
            set { ref_errprov = value; }
        }

        public static bool IsExistError(ErrorProvider ep, List<String> msgs)
        {
            Control.ControlCollection cc = ep.ContainerControl.Controls;

            // ErrorCheack returns false once it finds an error, so the result is inverted here.
            if (!ErrorCheack(ep, cc, msgs))
                return true;

            return false;
        }

        /// <summary>
        /// The walk stops at the first control with an error, so msgs gains at most one message;
        /// ContainerControl must be set or the walk throws.
        /// </summary>
        private static bool ErrorCheack(ErrorProvider ep, Control.ControlCollection cc, List<String> msgs)
        {
            foreach (Control c in cc)
            {
                if (!String.IsNullOrEmpty(ep.GetError(c)))
                {
                    msgs.Add(ep.GetError(c));
                    return false;
                }

                if (!ErrorCheack(ep, c.Controls, msgs))
                    return false;
            }

            return true;
        }
    }
}
