/*
 * Walks numberOfNodes/10 nodes from backNode (2 steps for 25 nodes), places this object there and
 * faces the next node.
 */
using UnityEngine;

public class SetPositionInTunnel : MonoBehaviour {

	public SectionedTunnel sectionedTunnel;
	
	void Start()
	{
		TunnelNode node = sectionedTunnel.backNode;
		for(int i = 0; i < sectionedTunnel.numberOfNodes / 10; i++){
			node = node.nextNode;
		}
		transform.position = node.position;
		transform.LookAt(node.nextNode.position);
	}
}
