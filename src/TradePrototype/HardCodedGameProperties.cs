/*
 * Defines the prototype's fixed goods, producing node types and regions, and hands them out as a
 * GameProperties. The static constructor builds every definition once and wires the node types
 * into a supply chain from mines through refineries and factories to a store. Load then registers
 * those same shared objects into a new GameProperties on each call. The definitions can also be
 * reached directly through the static properties.
 */
using System.Collections.Generic;
using Trade;
using Microsoft.Xna.Framework;

namespace TradePrototype
{
    class HardCodedGameProperties
    {

        /// <summary>
        /// Each good is created once in the static constructor, and the private setters keep other
        /// code from replacing it.
        /// </summary>
        public static GameProperties.GoodType rawSilicon { get; private set; }
        public static GameProperties.GoodType refinedSilicon { get; private set; }
        public static GameProperties.GoodType computerchip { get; private set; }
        public static GameProperties.GoodType screen { get; private set; }
        public static GameProperties.GoodType rareearthmetals { get; private set; }
        public static GameProperties.GoodType cpu { get; private set; }
        public static GameProperties.GoodType plastic { get; private set; }
        public static GameProperties.GoodType musicplayer { get; private set; }


        /// <summary>
        /// Each node type names the goods it takes in and the single good it puts out.
        /// </summary>
        public static GameProperties.NodeType siliconMine { get; private set; }
        public static GameProperties.NodeType siliconRefinery { get; private set; }
        public static GameProperties.NodeType rareEarthMine { get; private set; }

        public static GameProperties.NodeType screenFactory { get; private set; }
        public static GameProperties.NodeType chipFactory { get; private set; }
        public static GameProperties.NodeType cpuFactory { get; private set; }
        public static GameProperties.NodeType musicPlayerFactory { get; private set; }

        public static GameProperties.NodeType electronicsStore { get; private set; }
        public static GameProperties.NodeType plasticFactory { get; private set; }

        public static GameProperties.Region northAmerica { get; private set; }
        public static GameProperties.Region southAmerica { get; private set; }
        public static GameProperties.Region china { get; private set; }
        public static GameProperties.Region japan { get; private set; }
        public static GameProperties.Region europe { get; private set; }
        public static GameProperties.Region africa { get; private set; }
        public static GameProperties.Region india { get; private set; }
        public static GameProperties.Region australia { get; private set; }

        static HardCodedGameProperties()
        {

            rawSilicon = new GameProperties.GoodType("rawsilicon", "raw silicon", "rawsilicon", Color.LightGoldenrodYellow, 150);
            refinedSilicon = new GameProperties.GoodType("refinedsilicon", "refined silicon", "refinedsilicon", Color.Goldenrod, 210);
            
            // The chip good uses "electronics" as its first and third strings, not "computerchip".
            computerchip = new GameProperties.GoodType("electronics", "computer chips", "electronics", Color.LightGreen, 400);
            screen = new GameProperties.GoodType("screen", "electronic displays", "screen", Color.LightBlue, 800);
            rareearthmetals = new GameProperties.GoodType("earthmetals", "rare earth metals", "earthmetals", Color.Brown, 150);
            cpu = new GameProperties.GoodType("cpu", "central processing units", "cpu", Color.DarkGray, 1000);
            plastic = new GameProperties.GoodType("plastic", "plastic", "plastic", Color.Black, 20);

            musicplayer = new GameProperties.GoodType("musicplayer", "music players", "musicplayer", Color.Black, 2200);

            // One scratch list carries each node type's inputs: it is filled just before a
            // constructor call and cleared afterwards. It is still empty when the silicon mine is
            // built.
            List<GameProperties.GoodType> noInput = new List<GameProperties.GoodType>();
            siliconMine = new GameProperties.NodeType("siliconmine", "silicon Mine", "Factory", Color.LightGray, 20, 20, noInput, rawSilicon);

            // The list is still empty here after the silicon mine, so no Clear is needed before
            // adding.
            noInput.Add(rawSilicon);
            siliconRefinery = new GameProperties.NodeType("siliconrefinery", "silicon refinery", "Factory", Color.LightGray, 25, 10, noInput, refinedSilicon);
            noInput.Clear();

            noInput.Add(refinedSilicon);
            noInput.Add(rareearthmetals);
            chipFactory = new GameProperties.NodeType("computerchipfactory", "computer chip factory", "Factory", Color.LightGray, 50, 8, noInput, computerchip);
            noInput.Clear();

            // This is built right after a Clear, so the rare earth mine takes no inputs, like the
            // silicon mine.
            rareEarthMine = new GameProperties.NodeType("rareearthmetalmine", "rare earth metal mine", "Factory", Color.LightGray, 30, 20, noInput, rareearthmetals);


            // Screens take chips plus rare earth metals, while the CPU factory below takes chips
            // alone.
            noInput.Add(computerchip);
            noInput.Add(rareearthmetals);
            screenFactory = new GameProperties.NodeType("displayfactory", "electronic display factory", "Factory", Color.LightGray, 50, 30, noInput, screen);
            noInput.Clear();

            noInput.Add(computerchip);
            cpuFactory = new GameProperties.NodeType("cpufactory", "CPU factory", "Factory", Color.LightGray, 50, 50, noInput, cpu);
            noInput.Clear();

            // The music player factory joins three chains: plastic, CPUs and screens.
            noInput.Add(plastic);
            noInput.Add(cpu);
            noInput.Add(screen);
            musicPlayerFactory = new GameProperties.NodeType("musicplayerfactory", "Music Player Factory", "Factory", Color.LightGray, 100, 100, noInput, musicplayer);
            noInput.Clear();


            noInput.Add(musicplayer);
            // The store consumes music players and passes null for its output good, the only node
            // type without one. It also passes one extra numeric argument that no other node type
            // gives.
            electronicsStore = new GameProperties.NodeType("electronicsstore", "Electronics Store", "Factory", Color.LightGray, 400, 2, noInput, null, 2500);
            noInput.Clear();

            // After the last Clear the plastic factory gets an empty input list, which makes it a
            // third starting point of the chain besides the two mines.
            plasticFactory = new GameProperties.NodeType("plasticfactory", "Plastic factory", "Factory", Color.LightGray, 10, 4, noInput, plastic);

            // Every region uses the "regiona" icon and red; only Japan passes 1 as the last
            // argument.
            northAmerica = new GameProperties.Region("northamerica", "North America", "regiona", Color.Red, 7, 0);
            southAmerica = new GameProperties.Region("southamerica", "South America", "regiona", Color.Red, 5, 0);
            china = new GameProperties.Region("china", "China", "regiona", Color.Red, 2, 0);
            japan = new GameProperties.Region("japan", "Japan", "regiona", Color.Red, 6, 1);
            africa = new GameProperties.Region("africa", "Africa", "regiona", Color.Red, 1.1, 0);
            europe = new GameProperties.Region("europe", "Europe", "regiona", Color.Red, 9, 0);
            india = new GameProperties.Region("india", "India", "regiona", Color.Red, 1.6, 0);
            australia = new GameProperties.Region("australia", "Australia", "regiona", Color.Red, 9, 0);

        }

        public static GameProperties Load()
        {
            // A new GameProperties is made on each call but filled with the static instances, so
            // every loaded copy shares the same definition objects.
            GameProperties props = new GameProperties();

            // All eight goods, nine node types and eight regions are registered, each exactly
            // once, in an order that differs from the order of construction.
            props.AddGoodType(rawSilicon);
            props.AddGoodType(refinedSilicon);
            props.AddGoodType(rareearthmetals);
            props.AddGoodType(computerchip);
            props.AddGoodType(screen);
            props.AddGoodType(cpu);
            props.AddGoodType(plastic);
            props.AddGoodType(musicplayer);


            props.AddNodeType(siliconMine);
            props.AddNodeType(siliconRefinery);
            props.AddNodeType(plasticFactory);
            props.AddNodeType(screenFactory);
            props.AddNodeType(chipFactory);
            props.AddNodeType(cpuFactory);
            props.AddNodeType(musicPlayerFactory);
            props.AddNodeType(rareEarthMine);
            props.AddNodeType(electronicsStore);


            props.AddRegion(china);
            props.AddRegion(japan);
            props.AddRegion(europe);
            props.AddRegion(northAmerica);
            props.AddRegion(southAmerica);
            props.AddRegion(africa);
            props.AddRegion(india);
            props.AddRegion(australia);

            return props;
        }

    }
}
