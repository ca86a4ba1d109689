/*
 * Holds a command string together with a list of parameter descriptions, as plain get and set
 * properties with no checks.
 */
using System;
using System.Collections.Generic;

namespace ProductbeheerBo
{
    class CommandoGegevens
    {
        private String commando;
        public String Commando
        {
            get { return commando; }
            set { commando = value; }
        }

        private List<ParameterGegevens> parameters;
        public List<ParameterGegevens> Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }
    }
}
